/*
 * Before each filtered action, a session without SESSION_ID is refilled from every key in the
 * "base" cookie. The redirect to the configured login URL happens only if SESSION_ID is still
 * missing, so a cookie carrying it lets the action run.
 */
using System.Configuration;
using System.Web.Mvc;

namespace global.helper.Session
{
    public class SessionCheck : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var context = filterContext.HttpContext;
            var cookie = context.Request.Cookies["base"];
            if (context.Session["SESSION_ID"] == null && cookie != null)
            {
                foreach (string key in cookie.Values.AllKeys)
                {
                    context.Session[key] = cookie.Values[key];
                }
            }
            if (context.Session["SESSION_ID"] == null)
            {
                filterContext.Result = new RedirectResult(ConfigurationManager.AppSettings["UrlLogin"]);
            }
        }
    }
}
