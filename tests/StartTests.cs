/*
 * Integration tests of the API key check through the shared Api client: the ping route answers
 * without any key, while api/test returns 401 both with no apiKey header and with a wrong one, and
 * answers true from the default client.
 */
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace GalvaVio.Tests
{
    public class StartTests
    {
        [Fact]
        public async Task PingAnswersWithoutAKey()
        {
            var response = await Api.Client(withKey: false).GetAsync("api/ping");
            Assert.Equal("true", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TheApiKeyHeaderMustMatchTheConfiguredKey()
        {
            var client = Api.Client(withKey: false);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/test")).StatusCode);
            client.DefaultRequestHeaders.Add("apiKey", "wrong");
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/test")).StatusCode);

            var response = await Api.Client().GetAsync("api/test");
            Assert.Equal("true", await response.Content.ReadAsStringAsync());
        }
    }
}
