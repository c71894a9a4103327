/*
 * Registers MVC's HandleErrorAttribute as a global filter, so every MVC action's unhandled
 * exceptions go through its error handling.
 */
using System.Web;
using System.Web.Mvc;


namespace GalvaVio.WebAPI
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
