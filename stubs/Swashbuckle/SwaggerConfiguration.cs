// Stand-in for the classic Swashbuckle package (Swashbuckle / Swashbuckle.Core 5.x, not served here):
// the configuration surface SwaggerConfig.cs calls. EnableSwagger maps swagger/docs/{apiVersion} to a
// handler that builds a Swagger 2.0 document from Web API's ApiExplorer at request time;
// EnableSwaggerUi maps swagger, swagger/ui and swagger/ui/index to a plain HTML page listing it.
using System;
using System.Web.Http;

namespace Swashbuckle.Application
{
    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration httpConfig, Action<SwaggerDocsConfig> configure)
        {
            if (httpConfig == null) throw new ArgumentNullException(nameof(httpConfig));
            var docsConfig = new SwaggerDocsConfig();
            configure?.Invoke(docsConfig);
            httpConfig.Routes.MapHttpRoute(
                name: "swagger_docs",
                routeTemplate: "swagger/docs/{apiVersion}",
                defaults: null,
                constraints: null,
                handler: new SwaggerDocsHandler(httpConfig, docsConfig));
            return new SwaggerEnabledConfiguration(httpConfig, docsConfig);
        }
    }

    public class SwaggerEnabledConfiguration
    {
        private readonly HttpConfiguration _httpConfig;
        private readonly SwaggerDocsConfig _docsConfig;

        internal SwaggerEnabledConfiguration(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig)
        {
            _httpConfig = httpConfig;
            _docsConfig = docsConfig;
        }

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure = null)
        {
            var uiConfig = new SwaggerUiConfig();
            configure?.Invoke(uiConfig);
            var handler = new SwaggerUiHandler(_httpConfig, _docsConfig, uiConfig);
            // "swagger/ui/{*assetPath}" also matches "swagger/ui" (empty catch-all).
            _httpConfig.Routes.MapHttpRoute("swagger_ui", "swagger/ui/{*assetPath}", null, null, handler);
            // Swashbuckle answers "swagger" with a redirect to swagger/ui/index. Here the UI
            // handler itself serves that path.
            _httpConfig.Routes.MapHttpRoute("swagger_ui_shortcut", "swagger", null, null, handler);
        }
    }

    public class SwaggerDocsConfig
    {
        internal string Version { get; private set; } = "v1";
        internal string Title { get; private set; } = "API";
        internal ApiKeySchemeBuilder ApiKeyScheme { get; private set; }
        internal bool IgnoreObsolete { get; private set; }
        internal string XmlCommentsPath { get; private set; }

        /// <summary>
        /// This returns nothing, where Swashbuckle returns an InfoBuilder for chained calls such as
        /// Description and License.
        /// </summary>
        public void SingleApiVersion(string version, string title)
        {
            Version = version ?? throw new ArgumentNullException(nameof(version));
            Title = title ?? "";
        }

        public ApiKeySchemeBuilder ApiKey(string name)
        {
            ApiKeyScheme = new ApiKeySchemeBuilder(name);
            return ApiKeyScheme;
        }

        public void IgnoreObsoleteActions()
        {
            IgnoreObsolete = true;
        }

        public void IncludeXmlComments(string filePath)
        {
            // Read at request time, and only when the file exists then.
            XmlCommentsPath = filePath;
        }
    }

    public class ApiKeySchemeBuilder
    {
        internal string SchemeName { get; }
        internal string KeyDescription { get; private set; }
        internal string KeyName { get; private set; }
        internal string KeyIn { get; private set; } = "header";

        internal ApiKeySchemeBuilder(string schemeName)
        {
            SchemeName = schemeName;
            KeyName = schemeName;
        }

        public ApiKeySchemeBuilder Description(string description)
        {
            KeyDescription = description;
            return this;
        }

        public ApiKeySchemeBuilder Name(string name)
        {
            KeyName = name;
            return this;
        }

        public ApiKeySchemeBuilder In(string apiKeyIn)
        {
            KeyIn = apiKeyIn;
            return this;
        }
    }

    public class SwaggerUiConfig
    {
        internal string ApiKeyName { get; private set; }
        internal string ApiKeyIn { get; private set; }

        public void EnableApiKeySupport(string name, string apiKeyIn)
        {
            ApiKeyName = name;
            ApiKeyIn = apiKeyIn;
        }
    }
}
