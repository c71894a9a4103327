/*
 * Turns on FriendlyUrls routing for the Web Forms pages, so they can be reached without the .aspx
 * extension.
 */
using System.Web;
using System.Web.Routing;
using Microsoft.AspNet.FriendlyUrls;

namespace GalvaVio.WebAPI
{
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            var settings = new FriendlyUrlSettings();
            // Off stops requests for .aspx paths from being redirected to the extensionless form,
            // so both forms are served.
            settings.AutoRedirectMode = RedirectMode.Off;
            routes.EnableFriendlyUrls(settings);
        }
    }
}
