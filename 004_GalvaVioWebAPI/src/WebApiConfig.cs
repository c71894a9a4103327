/*
 * Sets up Web API routing on an HttpConfiguration: routes declared by attributes on controllers,
 * plus a conventional api/{controller}/{id} route in which the id segment may be left out.
 */
using System.Web.Http;

namespace GalvaVio.WebAPI
{
    public static class WebApiConfig
    {
        /// <summary>
        /// Attribute routes first, then the conventional api/{controller}/{id} route.
        /// </summary>
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional });
        }
    }
}
