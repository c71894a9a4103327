// Stand-in for the classic Swashbuckle package (not served here): the two route handlers, one
// answering the Swagger JSON (swagger/docs/{apiVersion}), one a plain HTML page listing the
// operations in place of the swagger-ui assets (swagger, swagger/ui, swagger/ui/index).
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Routing;
using Newtonsoft.Json;

namespace Swashbuckle.Application
{
    internal static class SwaggerRequest
    {
        /// <summary>The application's root as the client sees it, ending in "/".</summary>
        public static string RootPath(HttpRequestMessage request)
        {
            var root = request.GetRequestContext()?.VirtualPathRoot;
            if (string.IsNullOrEmpty(root)) root = "/";
            return root.EndsWith("/") ? root : root + "/";
        }

        public static string RouteValue(HttpRequestMessage request, string name)
        {
            object value = null;
            request.GetRouteData()?.Values.TryGetValue(name, out value);
            return value as string ?? "";
        }

        public static HttpResponseMessage Text(HttpStatusCode status, string body, string mediaType)
        {
            return new HttpResponseMessage(status) { Content = new StringContent(body, Encoding.UTF8, mediaType) };
        }

        public static bool IsGet(HttpRequestMessage request) =>
            request.Method == HttpMethod.Get || request.Method == HttpMethod.Head;
    }

    internal class SwaggerDocsHandler : HttpMessageHandler
    {
        private readonly HttpConfiguration _httpConfig;
        private readonly SwaggerDocsConfig _docsConfig;

        public SwaggerDocsHandler(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig)
        {
            _httpConfig = httpConfig;
            _docsConfig = docsConfig;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            HttpResponseMessage response;
            if (!SwaggerRequest.IsGet(request))
                response = SwaggerRequest.Text(HttpStatusCode.MethodNotAllowed, "Only GET is served here.", "text/plain");
            else if (!string.Equals(SwaggerRequest.RouteValue(request, "apiVersion"), _docsConfig.Version, StringComparison.OrdinalIgnoreCase))
                response = SwaggerRequest.Text(HttpStatusCode.NotFound, "Unknown API version; this API documents " + _docsConfig.Version + ".", "text/plain");
            else
            {
                var rootPath = SwaggerRequest.RootPath(request);
                var basePath = rootPath.Length > 1 ? rootPath.TrimEnd('/') : "/";
                var doc = SwaggerGenerator.BuildDocument(_httpConfig, _docsConfig, request.RequestUri?.Authority, basePath);
                response = SwaggerRequest.Text(HttpStatusCode.OK, doc.ToString(Formatting.Indented), "application/json");
            }
            return Task.FromResult(response);
        }
    }

    internal class SwaggerUiHandler : HttpMessageHandler
    {
        private readonly HttpConfiguration _httpConfig;
        private readonly SwaggerDocsConfig _docsConfig;
        private readonly SwaggerUiConfig _uiConfig;

        public SwaggerUiHandler(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig, SwaggerUiConfig uiConfig)
        {
            _httpConfig = httpConfig;
            _docsConfig = docsConfig;
            _uiConfig = uiConfig;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var asset = SwaggerRequest.RouteValue(request, "assetPath").Trim('/');
            HttpResponseMessage response;
            if (!SwaggerRequest.IsGet(request))
                response = SwaggerRequest.Text(HttpStatusCode.MethodNotAllowed, "Only GET is served here.", "text/plain");
            else if (asset.Length != 0 && !asset.Equals("index", StringComparison.OrdinalIgnoreCase)
                                       && !asset.Equals("index.html", StringComparison.OrdinalIgnoreCase))
                response = SwaggerRequest.Text(HttpStatusCode.NotFound, "Not found.", "text/plain");
            else
                response = SwaggerRequest.Text(HttpStatusCode.OK, BuildPage(SwaggerRequest.RootPath(request)), "text/html");
            return Task.FromResult(response);
        }

        private string BuildPage(string rootPath)
        {
            string H(string s) => WebUtility.HtmlEncode(s ?? "");
            var docsUrl = rootPath + "swagger/docs/" + _docsConfig.Version;
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(H(_docsConfig.Title)).Append("</title>\n")
                .Append("<style>body{font-family:sans-serif;margin:2em}table{border-collapse:collapse}")
                .Append("td,th{border:1px solid #ccc;padding:.3em .6em;text-align:left}td.m{font-weight:bold;text-transform:uppercase}</style>\n")
                .Append("</head><body>\n<h1>").Append(H(_docsConfig.Title)).Append(" <small>").Append(H(_docsConfig.Version)).Append("</small></h1>\n")
                .Append("<p>Swagger 2.0 document: <a href=\"").Append(H(docsUrl)).Append("\">").Append(H(docsUrl)).Append("</a></p>\n");
            if (!string.IsNullOrEmpty(_uiConfig.ApiKeyName))
                html.Append("<p>Send the API key as <code>").Append(H(_uiConfig.ApiKeyName)).Append("</code> (in ")
                    .Append(H(_uiConfig.ApiKeyIn)).Append(").</p>\n");
            html.Append("<table>\n<tr><th>Method</th><th>Path</th><th>Summary</th></tr>\n");
            foreach (var op in SwaggerGenerator.GetOperations(_httpConfig, _docsConfig))
                html.Append("<tr><td class=\"m\">").Append(H(op.Method)).Append("</td><td><code>").Append(H(op.Path))
                    .Append("</code></td><td>").Append(H(op.Summary)).Append("</td></tr>\n");
            html.Append("</table>\n</body></html>\n");
            return html.ToString();
        }
    }
}
