/*
 * Starts the web application once when ASP.NET starts it. It loads the data settings, then
 * registers the Web API configuration, global MVC filters, routes and Swagger.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace GalvaVio.WebAPI
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            DataSettingsConfig.GetSettings();
            GlobalConfiguration.Configure(WebApiConfig.Register);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            SwaggerConfig.Register();
        }
    }
}
