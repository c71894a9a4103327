using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace GalvaVio.Tests
{
    /// <summary>
    /// Warehouse layout, bins, bin stock, pallets, activity history and storage billing, then the
    /// rules and error paths they rest on.
    /// </summary>
    public class WarehouseJobsTests : IClassFixture<Db>
    {
        private readonly Db db;
        private readonly HttpClient client = Api.Client();

        public WarehouseJobsTests(Db db)
        {
            this.db = db;
            if (!DbFactAttribute.CanRun)
            {
                return;
            }
            db.Exec("INSERT OR IGNORE INTO Stock (ID, StockCode, Description, Deleted, ThisRecord, Inactive, LotTracked, SerialTracked, ExpiryDate, TrackOnReceipt, TrackOnDespatch, MixedProduct) VALUES (1, 'BOLT', 'Hex bolt', 0,0,0,0,0,0,0,0,0), (2, 'NUT', 'Hex nut', 0,0,0,0,0,0,0,0,0)");
            db.Exec("INSERT OR IGNORE INTO BSMWarehouse (ID, Warehouse, Deleted) VALUES (1, 'Main', 0)");
            db.Exec("INSERT OR IGNORE INTO BSMWarehouseRack (ID, BSMWarehouseID, Code, Levels, Spaces, Columns, Deleted) VALUES (1, 1, 'R1', 3, 1, 2, 0)");
            for (int i = 0; i < 12; i++)
            {
                // Bins 1-12: columns CA-CD with levels 1-3, named R1-A1 ... R1-D3.
                db.Exec("INSERT OR IGNORE INTO BSMWarehouseBin (ID, BSMWarehouseRackID, BinLocationName, BinLevel, BinSpace, BinColumn, ColumnCode, Deleted, ScanCode) VALUES (@p0, 1, @p1, @p2, 1, @p3, @p4, 0, @p5)",
                    i + 1, "R1-" + (char)('A' + i / 3) + (i % 3 + 1), i % 3 + 1, i / 3 + 1, "C" + (char)('A' + i / 3), "SC" + (i + 1));
            }
        }

        private Task<JToken> Get(string url) => client.Call(HttpMethod.Get, url);

        private Task<JToken> Post(string url, object body) => client.Call(HttpMethod.Post, url, body);

        private Task<JToken> Put(string url, object body) => client.Call(HttpMethod.Put, url, body);

        /// <summary>
        /// The pallet writes answer no content when they succeed.
        /// </summary>
        private async Task Pallet(HttpMethod method, string action, object body) => Assert.Equal(HttpStatusCode.NoContent, (await client.SendJson(method, "api/pallet/" + action, body)).StatusCode);

        private object Scalar(string sql)
        {
            var folder = (string)AppDomain.CurrentDomain.GetData("DataDirectory");
            using (var connection = new SQLiteConnection($"data source={folder}/Galvavio.db"))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        [DbFact]
        public async Task AWarehouseWithARackAndBinsIsDefinedAndListed()
        {
            var warehouse = await Post("api/bins/UpdateWarehouse", new { Warehouse = "North" });
            var rack = await Post("api/bins/UpdateRack", new { BSMWarehouseID = (long)warehouse["ID"], Code = "N1", Levels = 2, Spaces = 1, Columns = 1 });
            await Post("api/bins/UpdateBin", new { BSMWarehouseRackID = (long)rack["ID"], BinLocationName = "N1-1", BinLevel = 1, BinSpace = 1, BinColumn = 1, ColumnCode = "N1" });
            await Post("api/bins/UpdateBin", new { BSMWarehouseRackID = (long)rack["ID"], BinLocationName = "N1-2", BinLevel = 2, BinSpace = 1, BinColumn = 1, ColumnCode = "N1" });

            Assert.Contains("North", (await Get("api/bins/GetWarehouses")).Select(x => (string)x["Warehouse"]));
            Assert.Contains("N1", (await Get("api/bins/GetRacks")).Select(x => (string)x["Code"]));
            Assert.Equal(2, (await Get("api/bins/GetBins")).Count(x => (long)x["BSMWarehouseRackID"] == (long)rack["ID"]));
            Assert.True((bool)await Get("api/bins/CheckBSMLocationCode?code=n1&warehouseID=" + warehouse["ID"]));
            Assert.True((bool)await Get("api/bins/CheckColumnCodeExists?colCode=N1"));
            Assert.True((bool)await Get("api/bins/CheckBinCodeExists?locCode=N1-2"));
        }

        [DbFact]
        public async Task ABinIsFoundByLocationIdAndRackPosition()
        {
            db.Exec("INSERT OR IGNORE INTO BSMWarehouseBinStock (ID, StockID, BSMWarehouseBinID, StockCode, Quantity, Deleted) VALUES (51, 1, 5, 'BOLT', 4, 0), (52, 2, 6, 'NUT', 8, 0)");

            Assert.Equal(5L, (long)(await Get("api/bins/GetWarehouseBinByLocationCode?locationCode=R1-B2"))["ID"]);
            Assert.Equal("R1-B3", (string)(await Get("api/bins/GetWarehouseBinByID?id=6"))["BinLocationName"]);
            Assert.Equal("SC5", (string)(await Get("api/bins/GetWarehouseBinByColumnAndLevel?colCode=CB&level=2"))["ScanCode"]);
            Assert.Equal(new[] { 51L, 52L }, (await Get("api/pallet/GetLevelCountByCode?colCode=CB")).Select(x => (long)x["WarehouseBinStockID"]));
            Assert.Equal("NUT", (string)(await Get("api/pallet/CheckStockInBins?columnCode=CB&binLevel=3")).Single()["StockCode"]);
            Assert.Equal(4m, (decimal)(await Get("api/pallet/CheckStockInBins?columnCode=&binLevel=0&locCode=R1-B2")).Single()["Quantity"]);
        }

        [DbFact]
        public async Task ABinShowsItsStockAndAnItemShowsItsBins()
        {
            var bolt = await Put("api/bins/UpdateBinStock", new { StockID = 1, BSMWarehouseBinID = 3, StockCode = "BOLT", Quantity = 7 });
            await Put("api/bins/UpdateBinStock", new { StockID = 2, BSMWarehouseBinID = 3, StockCode = "NUT", Quantity = 9 });

            Assert.Equal((long)bolt["ID"], (long)(await Get("api/bins/GetByWarehouseBinID?id=3"))["ID"]);
            Assert.Equal(new[] { "Hex bolt", "Hex nut" }, (await Get("api/bins/GetWarehouseBinStockListByBinID?id=3")).Select(x => (string)x["Description"]));
            Assert.Equal(new[] { 7m, 9m }, (await Get("api/bins/GetWarehouseBinStockListByLocationCode?locationCode=R1-A3")).Select(x => (decimal)x["Quantity"]));
            Assert.Contains("R1-A3", (await Get("api/bins/GetWarehouseBinStockByStockID?id=2")).Select(x => (string)x["BinLocationName"]));
            Assert.Equal("Main", (string)(await Get("api/bins/GetWarehouseStockVw")).First(x => (long)x["BSMWarehouseBinStockID"] == (long)bolt["ID"])["Warehouse"]);
            Assert.Contains((long)bolt["ID"], (await Get("api/bins/GetBinStock")).Select(x => (long)x["ID"]));
        }

        [DbFact]
        public async Task PalletsArePutAwayMovedAndBookedOut()
        {
            Assert.False((bool)await Get("api/pallet/CheckUniqueID?uniqueID=P1"));
            await Pallet(HttpMethod.Post, "InsertPallet", new { UniqueID = "P1", StockID = 1, StockCode = "BOLT", Quantity = 10, DateIn = "2024-05-01", BSMWarehouseBinID = 7 });
            await Pallet(HttpMethod.Post, "InsertPallet", new { UniqueID = "P2", StockID = 2, StockCode = "NUT", Quantity = 20, DateIn = "2024-05-01", BSMWarehouseBinID = 8 });
            var p1 = (long)(await Get("api/pallet/GetPalletByUniqueID?uniqueID=P1"))["ID"];
            var p2 = (long)(await Get("api/pallet/GetPalletByUniqueID?uniqueID=P2"))["ID"];

            await Pallet(HttpMethod.Put, "UpdatePalletLocation", new { WarsehouseBin = new { ID = 9 }, Pallet = new { ID = p1 } });
            await Pallet(HttpMethod.Put, "UpdatePalletOut", new { ID = p2 });

            Assert.True((bool)await Get("api/pallet/CheckUniqueID?uniqueID=P1"));
            Assert.Equal("R1-C3", (string)(await Get("api/bins/GetWarehouseBinStockByPalletID?id=" + p1))["BinLocationName"]);
            Assert.False((bool)await Get("api/pallet/CheckUniqueID?uniqueID=P2"));
            Assert.NotEqual(JTokenType.Null, (await Get("api/pallet/GetDeletedPalletByUniqueID?uniqueID=P2"))["DateOut"].Type);
            Assert.Equal(JTokenType.Null, (await Get("api/bins/GetWarehouseBinStockByBinID?id=8")).Type);
            Assert.Equal(HttpStatusCode.InternalServerError, (await client.SendJson(HttpMethod.Post, "api/pallet/InsertPallet", new { UniqueID = "P0", StockID = 1, Quantity = 1, BSMWarehouseBinID = 999 })).StatusCode);
        }

        [DbFact]
        public async Task APalletIsFoundByUniqueIdIdBinAndLocation()
        {
            await Pallet(HttpMethod.Post, "InsertPallet", new { UniqueID = "P3", StockID = 1, StockCode = "BOLT", Quantity = 3, DateIn = "2024-05-02", BSMWarehouseBinID = 1 });
            await Pallet(HttpMethod.Post, "InsertPallet", new { UniqueID = "P4", StockID = 2, StockCode = "NUT", Quantity = 4, DateIn = "2024-05-02", BSMWarehouseBinID = 2 });

            var p3 = await Get("api/pallet/GetPalletByUniqueID?uniqueID=P3");
            Assert.Equal("BOLT", (string)p3["StockCode"]);
            Assert.Equal(1L, (long)(await Get("api/pallet/GetPalletByID?id=" + p3["ID"]))["BSMWarehouseBinID"]);
            Assert.Equal("P4", (string)(await Get("api/pallet/GetPalletByBinID?id=2"))["UniqueID"]);
            Assert.Equal("R1-A1", (string)(await Get("api/pallet/GetBinByLocationCode?locationCode=R1-A1"))["LocationName"]);
            Assert.Equal(3m, (decimal)(await Get("api/bins/GetBSMPalletByIDAsync?id=" + p3["ID"]))["Quantity"]);
        }

        [DbFact]
        public async Task PalletRecordsAreAddedChangedAndDeletedWithTheirRows()
        {
            var p5 = await Post("api/bins/UpdatePallet", new { UniqueID = "P5", StockID = 1, StockCode = "BOLT", Quantity = 5, DateCreated = "2024-05-03" });
            var p6 = await Post("api/bins/UpdatePallet", new { UniqueID = "P6", StockID = 2, StockCode = "NUT", Quantity = 6, DateCreated = "2024-05-03" });
            await Post("api/bins/UpdatePallet", new { ID = (long)p5["ID"], UniqueID = "P5", StockID = 1, StockCode = "BOLT", Quantity = 15, DateCreated = "2024-05-03" });
            db.Exec("INSERT INTO BSMWarehouseBinStock (StockID, BSMWarehouseBinID, BSMPalletID, StockCode, Quantity, Deleted) VALUES (2, 10, @p0, 'NUT', 6, 0)", (long)p6["ID"]);

            Assert.True((bool)await Post("api/bins/DeletePallet", new { ID = (long)p6["ID"] }));
            Assert.Equal(15m, (decimal)(await Get("api/bins/GetBSMPalletByIDAsync?id=" + p5["ID"]))["Quantity"]);
            Assert.Equal(JTokenType.Null, (await Get("api/bins/GetBSMPalletByIDAsync?id=" + p6["ID"])).Type);
            Assert.Equal(0L, (long)Scalar("SELECT COUNT(*) FROM BSMWarehouseBinStock WHERE BSMPalletID = " + p6["ID"]));
        }

        [DbFact]
        public async Task BinActivityIsRecordedAndPalletHistoryReviewed()
        {
            await Put("api/bins/InsertBinActivity", new { StockID = 1, BSMWarehouseBinID = 11, StockCode = "BOLT", Quantity = 3, ActivityType = 1, TransactionDate = "2024-06-01", CreatedDate = "2024-06-01" });
            await Put("api/bins/InsertBinActivity", new { StockID = 2, BSMWarehouseBinID = 11, StockCode = "NUT", Quantity = 2, ActivityType = 2, TransactionDate = "2024-06-02", CreatedDate = "2024-06-02" });
            var first = (await Get("api/bins/GetBinHistory?binId=11")).First();
            await Put("api/bins/UpdateBinActivity", new { ID = (long)first["ID"], StockID = 1, BSMWarehouseBinID = 11, StockCode = "BOLT", Quantity = 4, ActivityType = 5, CreatedDate = "2024-06-01" });
            await Pallet(HttpMethod.Post, "InsertPallet", new { UniqueID = "P7", StockID = 1, StockCode = "BOLT", Quantity = 1, DateIn = "2024-01-02", BSMWarehouseBinID = 11 });
            await Pallet(HttpMethod.Post, "InsertPallet", new { UniqueID = "P8", StockID = 2, StockCode = "NUT", Quantity = 1, DateIn = "2024-01-02", BSMWarehouseBinID = 11 });
            await Pallet(HttpMethod.Put, "UpdatePalletOut", new { ID = (long)(await Get("api/pallet/GetPalletByUniqueID?uniqueID=P8"))["ID"] });

            var history = await Get("api/bins/GetBinHistory?binId=11");
            Assert.Equal(new[] { "Out", "Move Out" }, history.Select(x => (string)x["Activity"]));
            Assert.Equal(new[] { 4m, 2m }, history.Select(x => (decimal)x["Quantity"]));
            var pallets = await Get("api/bins/GetPalletHistory?dateFrom=2024-01-01&dateTo=2024-01-31&completed=true&outstanding=true");
            Assert.Equal(new[] { "P7", "P8" }, pallets.Select(x => (string)x["UniqueID"]).OrderBy(x => x));
            Assert.Equal("P8", (string)(await Get("api/bins/GetPalletHistory?dateFrom=2024-01-01&dateTo=2024-01-31&completed=true&outstanding=false")).Single()["UniqueID"]);
            Assert.Equal(HttpStatusCode.BadRequest, (await client.SendJson(HttpMethod.Put, "api/bins/UpdateBinActivity")).StatusCode);
        }

        [DbFact]
        public async Task StorageBillingLinesAreRaisedAsOneUnpostedBatch()
        {
            var response = await client.SendJson(HttpMethod.Put, "api/warehouses/UpdateBilling", new[]
            {
                new { AccountRef = "CUST1", BillingCode = "STORE", InvoiceDate = "2024-06-30", Reference = "JUN", Description = "Pallet storage", Qty = 3m, Price = 2.5m },
                new { AccountRef = "CUST2", BillingCode = "HANDLE", InvoiceDate = "2024-06-30", Reference = "JUN", Description = "Handling", Qty = 1m, Price = 4m }
            });

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("2|1|11.5|0", Scalar("SELECT COUNT(*) || '|' || COUNT(DISTINCT BatchReference) || '|' || SUM(Quantity * Price) || '|' || SUM(Posted) FROM BSMWarehouseBilling WHERE Reference = 'JUN'"));
        }

        [DbFact]
        public async Task ADeletedWarehouseOrRackIsHiddenAndARackCodeIsCheckedPerWarehouse()
        {
            var old = await Post("api/bins/UpdateWarehouse", new { Warehouse = "Old" });
            await Post("api/bins/UpdateRack", new { BSMWarehouseID = (long)old["ID"], Code = "X1", Levels = 1, Spaces = 1, Columns = 1, Deleted = true });
            await Post("api/bins/UpdateWarehouse", new { ID = (long)old["ID"], Warehouse = "Old", Deleted = true });

            Assert.DoesNotContain("Old", (await Get("api/bins/GetWarehouses")).Select(x => (string)x["Warehouse"]));
            Assert.False((bool)await Get("api/bins/CheckBSMLocationCode?code=X1&warehouseID=" + old["ID"]));
            Assert.False((bool)await Get("api/bins/CheckBSMLocationCode?code=R1&warehouseID=" + old["ID"]));
        }

        [DbFact]
        public async Task ABookedOutPalletIsOnlyFoundAsDeletedUntilItIsPutAwayAgain()
        {
            await Pallet(HttpMethod.Post, "InsertPallet", new { UniqueID = "P9", StockID = 1, StockCode = "BOLT", Quantity = 2, DateIn = "2024-05-04", BSMWarehouseBinID = 12 });
            var p9 = (long)(await Get("api/pallet/GetPalletByUniqueID?uniqueID=P9"))["ID"];
            await Pallet(HttpMethod.Put, "UpdatePalletOut", new { ID = p9 });

            Assert.Equal(JTokenType.Null, (await Get("api/pallet/GetPalletByUniqueID?uniqueID=P9")).Type);
            Assert.Equal(JTokenType.Null, (await Get("api/pallet/GetPalletByBinID?id=12")).Type);
            Assert.Equal(p9, (long)(await Get("api/pallet/GetDeletedPalletByUniqueID?uniqueID=P9"))["ID"]);

            await Pallet(HttpMethod.Put, "UpdatePalletLocation", new { WarsehouseBin = new { ID = 12 }, Pallet = new { ID = p9 } });

            Assert.Equal(p9, (long)(await Get("api/pallet/GetPalletByBinID?id=12"))["ID"]);
            Assert.Equal(JTokenType.Null, (await Get("api/pallet/GetPalletByUniqueID?uniqueID=P9"))["DateOut"].Type);
        }

        [DbFact]
        public async Task UnknownOrEmptyBinsAndPalletsFindNothing()
        {
            Assert.Equal(JTokenType.Null, (await Get("api/bins/GetWarehouseBinByID?id=999")).Type);
            Assert.Equal(JTokenType.Null, (await Get("api/bins/GetWarehouseBinStockListByLocationCode?locationCode=R1-B1")).Type);
            Assert.Equal(JTokenType.Null, (await Get("api/pallet/GetPalletByUniqueID?uniqueID=NOPE")).Type);
            Assert.Equal(JTokenType.Null, (await Get("api/pallet/GetBinByLocationCode?locationCode=NOPE")).Type);
            Assert.Equal(JTokenType.Null, (await Get("api/bins/GetPalletHistory?dateFrom=2024-01-01&dateTo=2030-01-01&completed=false&outstanding=false")).Type);
            await Pallet(HttpMethod.Put, "UpdatePalletOut", new { ID = 999 });
        }
    }
}
