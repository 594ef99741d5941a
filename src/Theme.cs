/*
 * Renders a themed layout to a string for the current request. It builds a controller context from
 * the current HttpContext and its route data, finds the view named by the route's action with the
 * theme's layout file as master, and renders it with the given model.
 */
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace domain.theme
{
    public static class Theme
    {
        public static string GetViewLayoutTemplate(ViewDataDictionary viewData, object model, string theme, string layout)
        {
            var httpContext = new HttpContextWrapper(HttpContext.Current);
            var context = new ControllerContext { HttpContext = httpContext, RouteData = RouteTable.Routes.GetRouteData(httpContext) };
            // GetRequiredString throws if the current route data has no action value.
            var view = ViewEngines.Engines.FindView(context, context.RouteData.GetRequiredString("action"), "~/Themes/" + theme + "/" + layout + ".cshtml").View;
            viewData.Model = model;
            using (var writer = new StringWriter())
            {
                view.Render(new ViewContext(context, view, viewData, new TempDataDictionary(), writer), writer);
                return writer.ToString();
            }
        }
    }
}
