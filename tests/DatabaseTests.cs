using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace GalvaVio.Tests
{
    public class DatabaseTests : IClassFixture<Db>
    {
        private readonly Db db;

        public DatabaseTests(Db db)
        {
            this.db = db;
        }

        [DbFact]
        public void TheContextReachesAFreshDatabase()
        {
            Assert.True(GalvavioDataContext.TestConnection());
        }

        [DbFact]
        public void AnInsertIsReadBackWithItsAuditRow()
        {
            var inserted = new BSMLayoutGroupBLL().Insert(new BSMLayoutGroup { Name = "Handheld", CompanyID = "1" });

            Assert.Equal("Handheld", new BSMLayoutGroupBLL().GetFirstOrDefault(x => x.ID == inserted.ID).Name);
            var audit = new GalvavioDataContext().AuditLog.Single(x => x.TableName == "BSMLayoutGroup");
            Assert.Equal("Create", audit.Activity);
            Assert.Contains("Handheld", audit.NewValue);
        }

        [DbFact]
        public async Task BackOrderLinesOfAStockCodeComeFromGivenSqlWithASqlParameter()
        {
            db.Exec("INSERT INTO SOPOrder (OrderNumber, AccountRef, Deleted) VALUES (1, 'A1', 0), (2, 'B2', 0)");
            db.Exec(@"INSERT INTO SOPItem (OrderNumber, StockCode, QtyOrder, QtyAllocated, QtyDespatch, QtyDelivered, Deleted, UnitSellingPrice, LineTotal)
                      VALUES (1, 'BOLT', 10, 3, 2, 1, 0, 1, 10), (2, 'BOLT', 5, 0, 0, 0, 0, 1, 5), (2, 'NUT', 5, 0, 0, 0, 0, 1, 5), (1, 'BOLT', 4, 4, 0, 0, 0, 1, 4)");

            var response = await Api.Client().GetAsync("api/salesorders/GeBackOrderLinesByStockCode?stockCode=bolt");
            var lines = JArray.Parse(await response.Content.ReadAsStringAsync());

            Assert.Equal(new[] { 1, 2 }, lines.Select(x => (int)x["OrderNumber"]).OrderBy(x => x));
            Assert.Equal(new[] { 4.0, 5.0 }, lines.Select(x => (double)x["QtyBackOrder"]).OrderBy(x => x));
        }
    }
}
