/*
 * Each test makes HTTP calls against the API and asserts on the JSON, using figures that trace
 * back to rows the constructor seeds. xUnit builds a new instance of the class for every test, so
 * the constructor reseeds each time. Row's INSERT OR IGNORE keeps that from failing on rows that
 * already exist, but it also leaves in place any row an earlier test changed or added. Some tests
 * add their own rows through Row first and then read them back through the API.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace GalvaVio.Tests
{
    /// <summary>
    /// Scans, barcodes and labels, item look-up, the stock list, stock figures and allocations,
    /// locations, stock takes, kits and project issues over the in-memory server, on one seeded
    /// database.
    /// </summary>
    public class StockJobsTests : IClassFixture<Db>
    {
        /// <summary>
        /// ASCII group separator, which ends a variable-length GS1 field such as a lot number.
        /// </summary>
        private const char GS = (char)29;
        private readonly Db db;
        private readonly HttpClient client = Api.Client();

        public StockJobsTests(Db db)
        {
            this.db = db;
            // When DbFactAttribute.CanRun is false the constructor stops before seeding, so no
            // database file is opened.
            if (!DbFactAttribute.CanRun)
            {
                return;
            }
            // Row IDs are fixed so reseeding hits the same keys; the later checks lean on these
            // values, e.g. BOLT's 10 in stock and 2 allocated give 8 free.
            Row("BSMSetting", "ID, CheckForGS1Barcode, NextBarcodeNumber", 1, 1, "100");
            Row("Stock", "ID, StockCode, Description, Location, SupplierRef, QtyInStock, QtyAllocated", 1, "BOLT", "Hex bolt", "A1", "SUP1", 10.0, 2.0);
            Row("Stock", "ID, StockCode, Description, Location, SupplierRef, QtyInStock, QtyAllocated", 2, "NUT", "Hex nut", "A2", "SUP2", 5.0, 0.0);
            Row("Stock", "ID, StockCode, Description, Location, SupplierRef, QtyInStock, QtyAllocated", 3, "KIT", "Bolt kit", "B1", "SUP1", 0.0, 0.0);
            Row("Barcode", "ID, Barcode, StockID, StockCode, Multiplier", 1, "5012345678900", 1, "BOLT", 1);
            Row("Barcode", "ID, Barcode, StockID, StockCode, Multiplier", 2, "09501101530003", 2, "NUT", 1);
            // This barcode row is flagged Deleted, which the barcode lookups treat differently by
            // ID and by stock.
            Row("Barcode", "ID, Barcode, StockID, StockCode, Deleted", 3, "OLD1", 2, "NUT", 1);
            Row("BillOfMaterials", "ID, FinishedGoodCode, StockCode, Quantity", 1, "KIT", "BOLT", 2);
            Row("BillOfMaterials", "ID, FinishedGoodCode, StockCode, Quantity", 2, "KIT", "NUT", 1);
            Row("BSMWarehouse", "ID, Warehouse", 1, "Main");
            Row("POPOrder", "ID, OrderNumber, OrderDate", 1, 7, "2024-05-01");
            // The purchase line has 6 ordered and 1 delivered, leaving the 5 outstanding that the
            // order test expects.
            Row("POPItem", "ID, OrderNumber, StockCode, QtyOrder, QtyDelivered, ProjectReference, CostCodeReference, QtyAllocatedToProject", 1, 7, "BOLT", 6, 1, "PRJ", "CC1", 3);
            Row("Project", "ID, ProjectID, Reference, Name", 1, 11, "PRJ", "Bridge");
            // The deleted project lets the project list check that only PRJ comes back.
            Row("Project", "ID, ProjectID, Reference, Name, Deleted", 2, 12, "OLDP", "Closed", 1);
            Row("ProjectCostCode", "ID, CostCode, Reference", 1, 21, "CC1");
            // These 4 allocated bolts plus BOLT's 8 free make the 12 that a project issue can just
            // cover.
            Row("BSMPOPAllocations", "ID, ProjectReference, CostCodeReference, StockCode, Allocated", 1, "PRJ", "CC1", "BOLT", 4.0);
            Row("StockAllocation", "ID, ProjectID, CostCodeID, StockCode, QtyAllocated, Date", 1, 11, 21, "BOLT", 1, "2024-05-02");
            Row("SOPOrder", "ID, OrderNumber, AccountRef, OrderDate", 1, 3, "CUST1", "2024-05-03");
            Row("SOPItem", "ID, OrderNumber, StockCode, QtyOrder, QtyAllocated", 1, 3, "BOLT", 5, 2);
            Row("StockTran", "ID, TranNumber, StockCode, Type, Quantity", 1, 1, "BOLT", "AI", 10);
            Row("StockTran", "ID, TranNumber, StockCode, Type, Quantity", 2, 2, "BOLT", "GO", -2);
            Row("User", "ID, PIN", 1, "1111");
            Row("User", "ID, PIN", 2, "2222");
            // A confirmed count of NUT in batch COUNT1 by user 1, which keeps NUT off the
            // non-counted list and which the recount test then edits.
            Row("BSMTransaction", "ID, BatchReference, UserID, TranTypeID, StockID, StockCode, Quantity, Confirmed", 1, "COUNT1", 1, 1, 2, "NUT", 4, 1);
        }

        /// <summary>
        /// Inserts a row once, with 0 (a date for DATETIME) in every NOT NULL column without a
        /// default that is not given.
        /// </summary>
        private void Row(string table, string columns, params object[] values)
        {
            var folder = (string)AppDomain.CurrentDomain.GetData("DataDirectory");
            // Column names are trimmed so the list can be written with spaces after the commas;
            // given and all stay index-aligned, as each later append adds one name and one value
            // together.
            var given = columns.Split(',').Select(x => x.Trim()).ToList();
            var all = values.ToList();
            using (var connection = new SQLiteConnection($"data source={folder}/Galvavio.db"))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // Reads the table's required columns that have no default, leaving out primary key
                // columns, which callers give as ID. "notnull" is quoted because NOTNULL is an
                // SQLite keyword.
                command.CommandText = $"SELECT name, type FROM pragma_table_info('{table}') WHERE \"notnull\" = 1 AND dflt_value IS NULL AND pk = 0";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Names match case-insensitively, so a given column written in another
                        // case is not added twice. For example, a Stock row given only ID,
                        // StockCode, Description and Location gets any other required Stock column
                        // appended with 0.
                        if (!given.Contains(reader.GetString(0), StringComparer.OrdinalIgnoreCase))
                        {
                            given.Add(reader.GetString(0));
                            // Only a declared type of exactly DATETIME gets the fixed date string;
                            // every other type gets the integer 0.
                            all.Add(reader.GetString(1) == "DATETIME" ? (object)"2024-05-01" : 0);
                        }
                    }
                }
            }
            // Placeholders are named @p0, @p1 and so on by position in all, so the values are
            // passed in that same order; OR IGNORE skips a row whose key already exists instead of
            // failing, which lets the constructor run again for each test.
            db.Exec($"INSERT OR IGNORE INTO [{table}] ({string.Join(", ", given.Select(x => "[" + x + "]"))}) VALUES ({string.Join(", ", all.Select((x, i) => "@p" + i))})", all.ToArray());
        }

        /// <summary>
        /// Get returns the response as a JToken, while Send returns the raw response so a test can
        /// check its status or read its body.
        /// </summary>
        private Task<JToken> Get(string url) => client.Call(HttpMethod.Get, url);

        private Task<HttpResponseMessage> Send(HttpMethod method, string url, object body) => client.SendJson(method, url, body);

        [DbFact]
        public async Task AScanFindsItsItemByBarcodeOrGs1Gtin()
        {
            // The plain code matches barcode row 1, which points to BOLT; the GS1 code's AI 01
            // GTIN matches barcode row 2 for NUT, and its AI 10 value comes back as LotNumber.
            var plain = await Get("api/stock/barcode?code=5012345678900&inputType=Linear");
            // The code is escaped so its prefix characters survive the query string.
            var gs1 = await Get("api/stock/barcode?code=" + Uri.EscapeDataString("]C1" + "0109501101530003" + "10LOT7") + "&inputType=Linear");

            Assert.Equal("BOLT", (string)plain["StockItem"]["StockCode"]);
            Assert.False((bool)plain["AbortScan"]);
            Assert.Equal("NUT", (string)gs1["StockItem"]["StockCode"]);
            Assert.True((bool)gs1["StockItemFoundFromGS1"]);
            Assert.Equal("LOT7", (string)gs1["LotNumber"]);
        }

        [DbFact]
        public async Task BarcodeRecordsAreFoundByTextIdAndStockSkippingDeletedOnes()
        {
            // Lookup by ID still returns the deleted OLD1 row, while the list for stock 2 leaves
            // it out; stock 4 has no barcode row, so it reports false.
            Assert.Equal(2L, (long)(await Get("api/barcodes/GetByBarcode?barcode=09501101530003"))["StockID"]);
            Assert.Equal("OLD1", (string)(await Get("api/barcodes/GetByBarcodeID?barcodeID=3"))["Barcode1"]);
            Assert.Equal(new[] { "09501101530003" }, (await Get("api/barcodes/GetListByStockID?stockID=2")).Select(x => (string)x["Barcode1"]));
            Assert.True((bool)await Get("api/barcodes/stockhasbarcode/1"));
            Assert.False((bool)await Get("api/barcodes/stockhasbarcode/4"));
        }

        [DbFact]
        public async Task ANewBarcodeTakesTheNextFreeNumberAndIsSaved()
        {
            // Barcode 101 is taken here so that, with the setting at 100, the next free number is
            // expected to be 102 rather than 101.
            Row("Barcode", "ID, Barcode, StockID, StockCode", 4, "101", 3, "KIT");

            var next = (long)await Get("api/settings/IncrementNextBarcodeNumber");
            var saved = await Send(HttpMethod.Post, "api/barcodes/AddBarcode", new { Barcode1 = next.ToString(), StockID = 3, StockCode = "KIT", Multiplier = 1 });

            Assert.Equal(102, next);
            Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
            Assert.True((bool)await Get("api/barcodes/DoesBarcodeAlreadyExist?barcode=102"));
        }

        [DbFact]
        public async Task AQueuedLabelIsListedWithItsItemAndALabelPrintIsRecorded()
        {
            // The queue response is read for its ID because earlier tests may have left other rows
            // in the queue; the row for barcode 1 should show BOLT, the item that barcode points
            // to.
            var queued = JToken.Parse(await (await Send(HttpMethod.Post, "api/barcodes/InsertPrintQueue", new { BarcodeID = 1, Quantity = 3 })).Content.ReadAsStringAsync());
            var printed = await Send(HttpMethod.Post, "api/stock/PrintStockLabel", new { StockID = 2, Quantity = 6, UserID = 1 });

            var row = (await Get("api/barcodes/GetPrintQueueListAll")).Single(x => (long)x["PrintQueueID"] == (long)queued["ID"]);
            Assert.Equal("BOLT", (string)row["StockCode"]);
            Assert.Equal(3, (int)row["Quantity"]);
            Assert.Equal(6, (int)JToken.Parse(await printed.Content.ReadAsStringAsync())["Quantity"]);
        }

        [DbFact]
        public async Task AnItemIsFoundByIdAndByStockCode()
        {
            Assert.Equal("Hex bolt", (string)(await Get("api/stock/GetByID?id=1"))["Description"]);
            Assert.Equal(2L, (long)(await Get("api/stock/stockcode?stockCode=NUT"))["ID"]);
            // QtyFree is BOLT's 10 in stock minus its 2 allocated.
            Assert.Equal(8.0, (double)(await Get("api/stock/GetBSMStockVwCode?code=BOLT"))["QtyFree"]);
        }

        [DbFact]
        public async Task TheStockListIsPagedAndSearchedByCodeDescriptionAndSupplier()
        {
            // "hex" matches Hex bolt and Hex nut but not Bolt kit, so TotalCount is 2 while a page
            // size of 1 returns only BOLT; the test relies on the search ignoring case.
            var page = await Get("api/stock/GetList?searchMode=Description&filterString=hex&pageNumber=1&pageSize=1&supplierRef=");
            var bySupplier = await Get("api/stock/GetCompactList?searchMode=StockCode&filterString=&pageNumber=1&pageSize=10&supplierRef=SUP1");

            Assert.Equal(2, (int)page["TotalCount"]);
            Assert.Equal(new[] { "BOLT" }, page["Items"].Select(x => (string)x["StockCode"]));
            Assert.Equal(new[] { "BOLT", "KIT" }, bySupplier["Items"].Select(x => (string)x["StockCode"]));
            Assert.Equal(new[] { "NUT" }, (await Get("api/supplier/GetStockItemsBySupplier?supplierRef=SUP2")).Select(x => (string)x["StockCode"]));
            Assert.Equal(new[] { "BOLT", "KIT" }, (await Get("api/stock/2/0")).Select(x => (string)x["StockCode"]));
            Assert.Equal("NUT", (string)(await Get("api/stock/2/1")).First()["StockCode"]);
        }

        [DbFact]
        public async Task AnItemsStockFiguresAndHistoryAreShown()
        {
            // OtherStockLevel and OtherAllocated equal BOLT's QtyInStock and QtyAllocated, and the
            // history lists its two StockTran quantities, 10 then -2.
            var details = await Get("itemdetails?itemId=1&warehouseId=1");

            Assert.Equal("Main", (string)details["WarehouseName"]);
            Assert.Equal(10m, (decimal)details["OtherStockLevel"]);
            Assert.Equal(2m, (decimal)details["OtherAllocated"]);
            Assert.Equal(new[] { 10.0, -2.0 }, (await Get("api/stock/GetItemHistory?code=BOLT")).Select(x => (double)x["Quantity"]));
        }

        [DbFact]
        public async Task AllocationsAndOrdersOfAnItemComeFromSalesPurchaseAndManualSources()
        {
            // This NUT sales line, with 6 ordered, 1 allocated and 2 delivered, is the line the
            // back-order check for item 2 reads.
            Row("SOPItem", "ID, OrderNumber, StockCode, QtyOrder, QtyAllocated, QtyDelivered", 2, 3, "NUT", 6, 1, 2);
            var allocations = await Get("api/salesorders/GetAllocationLinesByItemId?itemId=1");
            var onOrder = await Get("api/purchaseorders/GetOutstandingOrdersByStockCode/?stockCode=BOLT");

            // Types are sorted so the check holds whatever order the server returns; the Stock
            // Allocation line's cost code CC1 comes from its CostCodeID 21, which matches the
            // seeded ProjectCostCode row.
            Assert.Equal(new[] { "Purchase Order", "Sales Order", "Stock Allocation" }, allocations.Select(x => (string)x["Type"]).OrderBy(x => x));
            Assert.Equal("CC1", (string)allocations.Single(x => (string)x["Type"] == "Stock Allocation")["CostCode"]);
            // Outstanding is 6 ordered less 1 delivered on the BOLT purchase line.
            Assert.Equal(5.0, (double)onOrder.Single()["OutstandingQty"]);
            Assert.Equal(3, (int)(await Get("api/salesorders/GetAllLinesByStockCode?stockCode=BOLT")).Single()["OrderNumber"]);
            Assert.Equal(3.0, (double)(await Get("api/salesorders/GetBackOrderLinesByItemId?itemId=2")).Single()["QtyAllocated"]);
        }

        [DbFact]
        public async Task StockIsMovedToAFreeLocationAndListedThere()
        {
            // WASHER is the only item at C1, so after the move no stock uses C1 and C9 becomes a
            // location.
            Row("Stock", "ID, StockCode, Description, Location", 4, "WASHER", "Washer", "C1");

            var moved = await Send(HttpMethod.Post, "api/stock/UpdateStockLocation", new { ID = 4, Location = "C9" });

            Assert.Equal(HttpStatusCode.OK, moved.StatusCode);
            Assert.True((bool)await Get("isBinCode?code=C9"));
            Assert.False((bool)await Get("isBinCode?code=C1"));
            Assert.Equal(new[] { "WASHER" }, (await Get("api/stock/GetStockByLocationCode?locationCode=C9")).Select(x => (string)x["StockCode"]));
        }

        [DbFact]
        public async Task ACountedItemLeavesTheNonCountedListAndIsRecountedByAnotherUser()
        {
            // The list is read before the recount; NUT is absent because of its confirmed count in
            // COUNT1, while BOLT has none.
            var notCounted = (await Get("api/stock/GetBSMNonCountedStockTakeVw")).Select(x => (string)x["StockCode"]).ToList();
            // The recount is sent by user 2 on a count user 1 made; afterwards the counted
            // transaction for NUT carries user 2 and quantity 6.
            var recount = await Send(HttpMethod.Put, "api/transactions/UpdateStockTake", new
            {
                Transaction = new { ID = 1, BatchReference = "COUNT1", TranTypeID = 1, StockID = 2, StockCode = "NUT", Quantity = 6 },
                CurrentUser = new { ID = 2 }
            });

            Assert.DoesNotContain("NUT", notCounted);
            Assert.Contains("BOLT", notCounted);
            // The response body is the failure message, so a server error shows in the test
            // output.
            Assert.True(recount.IsSuccessStatusCode, await recount.Content.ReadAsStringAsync());
            var counted = await Get("api/stock/GetCountedTranAsync?stockItemId=2");
            Assert.Equal(6m, (decimal)counted["Quantity"]);
            Assert.Equal(2L, (long)counted["UserID"]);
            Assert.Equal(6m, (decimal)await Get("api/stock/GetAlreadyCountedAsync?batchReference=COUNT1&stockItemId=2"));
        }

        [DbFact]
        public async Task AKitsComponentsGiveItsBuildPotentialAndNeeds()
        {
            // KIT counts as a finished item through its two bill-of-materials rows. A potential of
            // 5 fits both components: 10 bolts at 2 each and 5 nuts at 1 each.
            Assert.True((bool)await Get("api/stock/CheckStockIsFinishedItem?stockCode=KIT"));
            Assert.Equal(5.0, (double)await Get("api/billofmaterials/GetFinishedItemPotential?batchRef=B1&stockCode=KIT"));
            // For 3 kits the needs are 2 × 3 = 6 bolts and 1 × 3 = 3 nuts, ordered by component
            // code.
            var components = await Get("api/billofmaterials/GetActiveQtysByFinishedGoodCode?batchRef=B1&stockCode=KIT&qtyRequired=3");
            Assert.Equal(new[] { 6.0, 3.0 }, components.OrderBy(x => (string)x["ComponentCode"]).Select(x => (double)x["QuantityRequired"]));
        }

        [DbFact]
        public async Task StockIsIssuedToAProjectFromFreeStockPlusItsAllocations()
        {
            // With the project and cost code given, BOLT's 8 free plus the 4 allocated to PRJ and
            // CC1 make exactly 12; without them only the 8 free count, so 12 cannot be issued. The
            // deleted project OLDP is left out of the project list.
            Assert.True((bool)await Get("api/stock/CanIssueStock?stockCode=BOLT&projectId=1&costCodeId=1&quantity=12"));
            Assert.False((bool)await Get("api/stock/CanIssueStock?stockCode=BOLT&projectId=&costCodeId=&quantity=12"));
            Assert.Equal(new[] { "PRJ" }, (await Get("api/project/GetAllProjects")).Select(x => (string)x["Reference"]));
            Assert.Equal(new[] { "CC1" }, (await Get("api/project/GetAllProjectCostCodes")).Select(x => (string)x["Reference"]));
        }
        [DbFact]
        public async Task AScanOfABinCodeAbortsAndAnUnknownCodeFindsNothingAndIsNotGs1()
        {
            // A2 is NUT's location rather than a barcode, so the scan returns NUT with AbortScan
            // set.
            var bin = await Get("api/stock/barcode?code=A2&inputType=Linear");
            var unknown = await Get("api/stock/barcode?code=NOPE&inputType=Linear");

            Assert.True((bool)bin["AbortScan"]);
            Assert.Equal("NUT", (string)bin["StockItem"]["StockCode"]);
            Assert.Equal(JTokenType.Null, unknown["StockItem"].Type);
            Assert.False((bool)unknown["AbortScan"]);
            Assert.False((bool)unknown["IsGS1Barcode"]);
        }

        [DbFact]
        public async Task Gs1DetailsEndAVariableFieldAtTheSeparatorAndMarkAPlainCode()
        {
            // The GS after LOT1 ends the lot field, so 21 starts a new field and three values come
            // back; a non-GS1 code gives one entry with code XX.
            var gs1 = await Get("api/stock/GetGs1Details?barcode=" + Uri.EscapeDataString("]C1" + "0109501101530003" + "10LOT1" + GS + "21S123"));
            var plain = await Get("api/stock/GetGs1Details?barcode=STK-100");

            Assert.Equal(new[] { "09501101530003", "LOT1", "S123" }, gs1.Select(x => (string)x["Value"]));
            Assert.Equal(new[] { "XX" }, plain.Select(x => (string)x["Code"]));
            Assert.Equal("NON-GS1 Barcode", (string)plain[0]["Description"]);
        }

        [DbFact]
        public async Task ABarcodeOrLocationMustNotBeAStockCodeLocationOrBarcodeAlreadyInUse()
        {
            // NUT is a stock code and A1 a location, so neither can become a barcode;
            // 5012345678900 is a barcode and BOLT a stock code, so neither can become a location.
            Assert.False((bool)await Get("api/barcodes/isvalid?code=NUT"));
            Assert.False((bool)await Get("api/barcodes/isvalid?code=A1"));
            Assert.True((bool)await Get("api/barcodes/isvalid?code=FREE1"));
            Assert.False((bool)await Get("api/stock/IsStockLocValid?location=5012345678900"));
            Assert.False((bool)await Get("api/stock/IsStockLocValid?location=BOLT"));
            Assert.True((bool)await Get("api/stock/IsStockLocValid?location=Z9"));
        }

        [DbFact]
        public async Task UnknownItemsAreNotFoundMovedOrIssued()
        {
            // An unknown ID gives 404 here, while the stock code lookup and the location update
            // answer with a JSON null. Project 99 matches no seeded project, so only BOLT's 8 free
            // count against 12.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/stock/GetByID?id=999")).StatusCode);
            Assert.Equal(JTokenType.Null, (await Get("api/stock/stockcode?stockCode=NONE")).Type);
            Assert.Equal(JTokenType.Null, JToken.Parse(await (await Send(HttpMethod.Post, "api/stock/UpdateStockLocation", new { ID = 999, Location = "Q1" })).Content.ReadAsStringAsync()).Type);
            Assert.False((bool)await Get("api/stock/CanIssueStock?stockCode=NONE&projectId=&costCodeId=&quantity=1"));
            Assert.False((bool)await Get("api/stock/CanIssueStock?stockCode=BOLT&projectId=99&costCodeId=1&quantity=12"));
        }

        [DbFact]
        public async Task ARecountByTheSameUserEditsTheCountInPlace()
        {
            // A count of KIT by user 1 in its own batch, so this test does not touch the NUT count
            // in COUNT1.
            Row("BSMTransaction", "ID, BatchReference, UserID, TranTypeID, StockID, StockCode, Quantity, Confirmed", 20, "COUNT2", 1, 1, 3, "KIT", 1, 1);

            // Unlike the NUT recount by user 2, the same user recounts here, and the count keeps
            // ID 20 with the new quantity 7.
            var recount = await Send(HttpMethod.Put, "api/transactions/UpdateStockTake", new
            {
                Transaction = new { ID = 20, BatchReference = "COUNT2", TranTypeID = 1, StockID = 3, StockCode = "KIT", Quantity = 7 },
                CurrentUser = new { ID = 1 }
            });

            Assert.Equal(HttpStatusCode.OK, recount.StatusCode);
            var counted = await Get("api/stock/GetCountedTranAsync?stockItemId=3");
            Assert.Equal(20L, (long)counted["ID"]);
            Assert.Equal(7m, (decimal)counted["Quantity"]);
        }

        [DbFact]
        public async Task OpenBuildsOfOtherBatchesReduceTheBuildPotential()
        {
            // PIN has 9 in stock and KIT2 needs 1 PIN each, so 9 kits could be built before any
            // open build is counted.
            Row("Stock", "ID, StockCode, Description, QtyInStock, QtyAllocated", 10, "PIN", "Pin", 9.0, 0.0);
            Row("BillOfMaterials", "ID, FinishedGoodCode, StockCode, Quantity", 10, "KIT2", "PIN", 1);
            // An open build in batch OTHER holds 4 PIN, so from batch MINE the potential is 9 − 4
            // = 5, while batch OTHER's own build is not taken off and its potential stays 9. An
            // unknown finished code gives 0.
            Row("BSMTransaction", "ID, BatchReference, TranTypeID, StockID, StockCode, Quantity, BaseTransactionID", 10, "OTHER", 18, 10, "PIN", 4, 1);

            Assert.Equal(5.0, (double)await Get("api/billofmaterials/GetFinishedItemPotential?batchRef=MINE&stockCode=KIT2"));
            Assert.Equal(9.0, (double)await Get("api/billofmaterials/GetFinishedItemPotential?batchRef=OTHER&stockCode=KIT2"));
            Assert.Equal(0.0, (double)await Get("api/billofmaterials/GetFinishedItemPotential?batchRef=MINE&stockCode=NONE"));
        }
    }
}
