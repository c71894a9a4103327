/*
 * Sets up Swashbuckle for the Web API: one v1 document, obsolete actions left out, and an apiKey
 * header scheme that the spec declares and the UI sends.
 */
using System.Web.Http;
using Swashbuckle.Application;

namespace GalvaVio.WebAPI
{
    public class SwaggerConfig
    {
        protected static string GetXmlCommentsPath()
        {
            // Expects the build to write the XML documentation file into bin under the app's base
            // directory.
            return string.Format(@"{0}\bin\GalvaVio.WebAPI.xml", System.AppDomain.CurrentDomain.BaseDirectory);
        }

        public static void Register()
        {
          
            GlobalConfiguration.Configuration
                .EnableSwagger(c =>
                    {
                        c.SingleApiVersion("v1", "Galvavio API");
                        c.ApiKey("apiKey")
                            .Description("API Key Authentication")
                            .Name("apiKey")
                            .In("header");
                        c.IgnoreObsoleteActions();
                        // Reads the XML documentation file so its summaries show up in the
                        // generated spec.
                        c.IncludeXmlComments(GetXmlCommentsPath());
                    })
                .EnableSwaggerUi(c =>
                    {
                        // The name and location must match the ApiKey scheme above, so the key
                        // entered in the UI is sent as the apiKey header.
                        c.EnableApiKeySupport("apiKey", "header");
                    });
        }
    }
}
