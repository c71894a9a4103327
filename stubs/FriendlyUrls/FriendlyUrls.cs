// Stand-in for Microsoft.AspNet.FriendlyUrls (not served here): the settings type and the
// RouteCollection.EnableFriendlyUrls extension RouteConfig.cs calls. It serves an extensionless
// URL such as /About with the page ~/About.aspx when that file exists. It does not redirect
// "About.aspx" to "About" (AutoRedirectMode is kept but only Off, what the caller sets, is honoured),
// and it never answers URLs under api/ or swagger/, which belong to Web API.
using System;
using System.Web;
using System.Web.Hosting;
using System.Web.Routing;

namespace Microsoft.AspNet.FriendlyUrls
{
    public enum RedirectMode
    {
        Off,
        Permanent,
        Temporary,
    }

    public class FriendlyUrlSettings
    {
        public RedirectMode AutoRedirectMode { get; set; }
    }

    public static class RouteCollectionExtensions
    {
        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            if (routes == null) throw new ArgumentNullException(nameof(routes));
            routes.Add("FriendlyUrls", new FriendlyUrlRoute(settings ?? new FriendlyUrlSettings()));
        }
    }

    internal class FriendlyUrlRoute : RouteBase
    {
        private static readonly string[] ReservedPrefixes = { "api", "swagger" };

        public FriendlyUrlSettings Settings { get; }

        public FriendlyUrlRoute(FriendlyUrlSettings settings)
        {
            Settings = settings;
        }

        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            // "~/About" -> "About"; "~/Account/Login/" -> "Account/Login".
            var path = (httpContext.Request.AppRelativeCurrentExecutionFilePath ?? "").TrimStart('~').Trim('/');
            if (path.Length == 0) return null;

            var firstSegment = path.Split('/')[0];
            foreach (var prefix in ReservedPrefixes)
                if (firstSegment.Equals(prefix, StringComparison.OrdinalIgnoreCase)) return null;

            var lastSegment = path.Substring(path.LastIndexOf('/') + 1);
            if (lastSegment.IndexOf('.') >= 0) return null; // has an extension: not a friendly URL

            var virtualPath = "~/" + path + ".aspx";
            var provider = HostingEnvironment.VirtualPathProvider;
            if (provider == null || !provider.FileExists(virtualPath)) return null;

            return new RouteData(this, new PageRouteHandler(virtualPath));
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }
    }
}
