/*
 * Writes one key into the "base" cookie with a site-wide path, starting from the request's cookie
 * so its other keys are kept.
 */
using System.Web;

namespace domain.client.Helper
{
    public static class Utils
    {
        public static void SetValueOfCookieBase(string key, string value)
        {
            var context = HttpContext.Current;
            var cookie = context.Request.Cookies["base"] ?? new HttpCookie("base");
            cookie.Values[key] = value;
            cookie.Path = "/";
            context.Response.Cookies.Set(cookie);
        }
    }
}
