using GalvaVio.WebAPI;
using Galvavio.Global;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using Xunit;

namespace GalvaVio.Tests
{
    /// <summary>
    /// The program's own join, in memory: an HttpServer configured by WebApiConfig.Register.
    /// </summary>
    public static class Api
    {
        public const string Key = "test-key";

        public static HttpClient Client(bool withKey = true)
        {
            DataSettings.Security = new Security { API_KEY = Key };
            var config = new HttpConfiguration { IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always };
            WebApiConfig.Register(config);
            var client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
            if (withKey)
            {
                client.DefaultRequestHeaders.Add("apiKey", Key);
            }
            return client;
        }

        /// <summary>
        /// Sends a request with the body, if any, as JSON.
        /// </summary>
        public static Task<HttpResponseMessage> SendJson(this HttpClient client, HttpMethod method, string url, object body = null)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null)
            {
                request.Content = new StringContent(JToken.FromObject(body).ToString(), Encoding.UTF8, "application/json");
            }
            return client.SendAsync(request);
        }

        /// <summary>
        /// Sends a request, asserts it succeeded and returns its JSON answer.
        /// </summary>
        public static async Task<JToken> Call(this HttpClient client, HttpMethod method, string url, object body = null)
        {
            return await (await client.SendJson(method, url, body)).Read(url);
        }

        /// <summary>
        /// Asserts an answer succeeded and returns its JSON.
        /// </summary>
        public static async Task<JToken> Read(this HttpResponseMessage response, string url = "")
        {
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, url + ": " + text);
            return JToken.Parse(text);
        }
    }
}
