using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace GalvaVio.Tests
{
    /// <summary>
    /// The generic CRUD that DraradorBaseApiController gives its controllers on the conventional
    /// route api/{controller}/{id}.
    /// </summary>
    public class CrudJobsTests : IClassFixture<Db>
    {
        private readonly HttpClient client = Api.Client();

        private static StringContent Json(object body) => new StringContent(JObject.FromObject(body).ToString(), Encoding.UTF8, "application/json");

        [DbFact]
        public async Task MasterDataIsCreatedReadChangedAndDeleted()
        {
            var created = await Api.Read(await client.PostAsync("api/taxcodes", Json(new { TaxCode1 = "T1", Description = "Standard", TaxRate = 20.0, CompanyID = "1" })));
            await Api.Read(await client.PostAsync("api/taxcodes", Json(new { TaxCode1 = "T0", Description = "Zero", TaxRate = 0.0, CompanyID = "1" })));
            long id = (long)created["ID"];

            var changed = (JObject)created;
            changed["TaxRate"] = 17.5;
            Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsync($"api/taxcodes/{id}", Json(changed))).StatusCode);
            Assert.Equal(17.5, (double)(await Api.Read(await client.GetAsync($"api/taxcodes/{id}")))["TaxRate"]);
            Assert.Equal(2, ((JArray)await Api.Read(await client.GetAsync("api/taxcodes"))).Count);
            Assert.Equal(HttpStatusCode.NotFound, (await client.PutAsync("api/taxcodes/777", Json(new { ID = 777, TaxCode1 = "T7", TaxRate = 5.0 }))).StatusCode);
            changed["TaxRate"] = 5.0;
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsync($"api/taxcodes/{id + 1}", Json(changed))).StatusCode);
            Assert.Equal(17.5, (double)(await Api.Read(await client.GetAsync($"api/taxcodes/{id}")))["TaxRate"]);

            Assert.Equal("T1", (string)(await Api.Read(await client.DeleteAsync($"api/taxcodes/{id}")))["TaxCode1"]);
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"api/taxcodes/{id}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"api/taxcodes/{id}")).StatusCode);
        }

        [DbFact]
        public async Task ValidateEntityRulesRejectABadBarcode()
        {
            var response = await client.PostAsync("api/barcodes", Json(new { Barcode1 = " ", StockID = 0, StockCode = "BOLT", Multiplier = 1 }));

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            var message = await response.Content.ReadAsStringAsync();
            Assert.Contains("Please scan a barcode", message);
            Assert.Contains("Stock ID must be greater than 0", message);
            var user = await Api.Read(await client.PutAsync("api/Users/UpdateUser", Json(new { UserName = "Ann", PIN = "1111", Enabled = true })));
            user["UserName"] = "";
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsync($"api/users/{user["ID"]}", Json(user))).StatusCode);
        }

        [DbFact]
        public async Task OperationalRowsAreCreatedReadAndChanged()
        {
            var bin = (JObject)await Api.Read(await client.PostAsync("api/bin", Json(new { BSMWarehouseRackID = 1, BinLocationName = "A-01", BinLevel = 1, BinSpace = 1, BinColumn = 1, ScanCode = "A01" })));
            bin["ScanCode"] = "A01X";

            Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsync($"api/bin/{bin["ID"]}", Json(bin))).StatusCode);
            Assert.Equal("A01X", (string)(await Api.Read(await client.GetAsync($"api/bin/{bin["ID"]}")))["ScanCode"]);

            await Api.Read(await client.PostAsync("api/postings", Json(new { BSMTransactionID = 41, CompanyID = "1" })));
            Assert.Equal("1", (string)(await Api.Read(await client.GetAsync("api/postings/41")))["CompanyID"]);
            await Api.Read(await client.DeleteAsync("api/postings/41"));
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/postings/41")).StatusCode);
        }
    }
}
