using GalvaVio.WebAPI;
using Galvavio.Global;
using System;
using System.Net.Http;
using System.Web.Http;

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
    }
}
