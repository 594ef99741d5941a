<%@ Application Inherits="framework.web.cuenta.MvcApplication" Language="C#" %>
