using Galvavio.Global;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace GalvaVio.WebAPI
{
    /// <summary>
    /// Lets a request through only when its apiKey header equals Security.API_KEY from
    /// appsettings.json; any other request, or any request while no key is set, gets 401.
    /// </summary>
    public class AuthenticationAttribute : AuthorizationFilterAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var apiKey = DataSettings.Security?.API_KEY;
            if (string.IsNullOrEmpty(apiKey)
                || !actionContext.Request.Headers.TryGetValues("apiKey", out var keys)
                || keys.FirstOrDefault() != apiKey)
            {
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
        }
    }
}
