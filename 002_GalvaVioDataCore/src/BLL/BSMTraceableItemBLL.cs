/*
 * Queries and maintains traceable stock items, which carry a lot or serial number, a quantity and
 * an expiry date against a stock ID, and are soft-deleted through a Deleted flag. Many reads go
 * through the base class's GetAll, GetFirstOrDefault and view helpers. The stock-level view, the
 * raw SQL allocation reports and the lookups inside Update, Upsert and DeleteTraceableItem use the
 * _dataContext field instead. Availability methods open transaction and pick helpers in using
 * blocks and gather what those report as pending. They then either drop whole serial items or
 * subtract quantities from lot items in memory before returning them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data.Linq;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Threading.Tasks;
using CoreBase.Data.DAL;

using Galvavio.Data.Core.DAL;
using Galvavio.Common.DTO;


namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    /// Business access logic
    /// </summary>
    public class BSMTraceableItemBLL : GalvavioVwEntityModel<BSMTraceableItem, BSMTraceableStockVw>
    {
        /// <summary>
        /// Second context, used by the stock-level view, the allocation reports,
        /// GetBSMTraceableItemByIdAsync, GetListByStockIDAsync and the direct lookups in Update,
        /// Upsert and DeleteTraceableItem; reads through GetAll use the base class instead.
        /// </summary>
        GalvavioDataContext _dataContext;

        /// <summary>
        /// Constructor for BSMTraceableItemBLL
        /// </summary>
        public BSMTraceableItemBLL() : base(new GalvavioDataContext())
        {
            // Obtained through CreateDataContext rather than taken from the instance handed to the
            // base constructor.
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Gets all BSMTraceableItem objects from the database that are not deleted.
        /// </summary>
        /// <returns>List</returns>
        public List<BSMTraceableItem> GetListAll()
        {
            // Soft-deleted items are excluded, and the list is materialised at once.
            return GetAll().Where(p => p.Deleted == false).ToList();
        }

        /// <summary>
        /// Get the first BSMTraceableStockVw item with the specified ID. 
        /// </summary>
        /// <param name="id"></param>
        /// <returns>BSMTraceableStockVw</returns>
        public BSMTraceableStockVw GetVwById(long id)
        {
            // Matches the view row by ID with no Deleted filter.
            return GetVwFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Returns the active items of one stock ID; an unknown stock ID gives an empty list.
        /// </summary>
        public async Task<List<BSMTraceableItem>> GetTraceableItemsByStockID(long stockID)
        {
            return await GetAll().Where(x => x.Deleted == false && x.StockID == stockID).ToListAsync();
        }

        /// <summary>
        /// Returns every row of the view, with no Deleted or other filter.
        /// </summary>
        public async Task<List<BSMTraceableStockVw>> GetVwListAll()
        {
            return await GetVwAll().ToListAsync();
        }


        /// <summary>
        /// Returns the first non-deleted item with this lot number in any stock, or null. No
        /// ordering is applied, so when several stocks share the lot number, which one comes first
        /// is left to the database.
        /// </summary>
        public async Task<BSMTraceableItem> GetByLotNumber(string lotNumber)
        {
            return await GetAll().Where(x => x.LotNumber == lotNumber && x.Deleted == false)
                .FirstOrDefaultAsync();
        }
        /// <summary>
        /// Narrows the lot lookup to one stock ID; GetListByLotNumberAndStockID returns every such
        /// match instead of the first.
        /// </summary>
        public async Task<BSMTraceableItem> GetByLotNumberAndStockID(long stockID, string lotNumber)
        {
            return await GetAll().Where(x => x.LotNumber == lotNumber && x.StockID == stockID && x.Deleted == false)
                .FirstOrDefaultAsync();
        }
        public async Task<List<BSMTraceableItem>> GetListByLotNumberAndStockID(long stockID, string lotNumber)
        {
            return await GetAll().Where(x => x.LotNumber == lotNumber && x.StockID == stockID && x.Deleted == false)
                .ToListAsync();
        }
        /// <summary>
        /// True when another non-deleted item in the same stock already uses the lot number. The
        /// lookup runs synchronously, and Task.FromResult only wraps its bool.
        /// </summary>
        public async Task<bool> CheckDuplicateLotNumber(long stockID, string lotNumber)
        {
            return await Task.FromResult((GetFirstOrDefault(x => x.LotNumber == lotNumber
                                    && x.Deleted == false && x.StockID == stockID) != null));
        }

        /// <summary>
        /// Entity overload: checks the lot number across all stock IDs but skips the item's own ID,
        /// so an edited item is not reported as its own duplicate. A new item with ID 0 is compared
        /// against every row whose ID is not 0.
        /// </summary>
        public async Task<bool> CheckDuplicateLotNumber(BSMTraceableItem traceableItem)
        {
            return await Task.FromResult((GetFirstOrDefault(x => x.LotNumber == traceableItem.LotNumber
                                    && x.ID != traceableItem.ID && x.Deleted == false) != null));
        }


        /// <summary>
        /// Internal lookup by ID that also returns soft-deleted items.
        /// </summary>
        internal BSMTraceableItem GetBSMTraceableItemById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Serial counterpart of GetByLotNumber: returns the first non-deleted item with this
        /// serial in any stock, or null.
        /// </summary>
        public async Task<BSMTraceableItem> GetBySerial(string serial)
        {
            return await GetAll().Where(x => x.SerialNumber == serial && x.Deleted == false)
                .FirstOrDefaultAsync();
        }
        public async Task<BSMTraceableItem> GetBySerialAndStockID(long stockID, string serial)
        {
            return await GetAll().Where(x => x.SerialNumber == serial && x.StockID == stockID
                                            && x.Deleted == false).FirstOrDefaultAsync();
        }
        /// <summary>
        /// Same check as the lot version but on SerialNumber, within one stock ID.
        /// </summary>
        public async Task<bool> CheckDuplicateSerialNumber(long stockID, string serialNumber)
        {
            return await Task.FromResult((GetFirstOrDefault(x => x.SerialNumber == serialNumber
                                        && x.Deleted == false && x.StockID == stockID) != null));
        }
        /// <summary>
        /// Serial check across all stocks that ignores the item's own ID, mirroring the lot-number
        /// entity overload.
        /// </summary>
        public async Task<bool> CheckDuplicateSerialNumber(BSMTraceableItem traceableItem)
        {
            return await Task.FromResult((GetFirstOrDefault(x => x.SerialNumber == traceableItem.SerialNumber
                                                                    && x.ID != traceableItem.ID && x.Deleted == false) != null));
        }

        /// <summary>
        /// Gets Serials In Stock By ItemId :: [No. in Stock = No. in Stock - Not Despatched
        /// ( BSM.Despatched = 0)]
        /// </summary>
        /// <param name="stockId"></param>
        public async Task<List<BSMTraceableItem>> GetSerialListByStockId(long stockId)
        {
            // Serial items are all-or-nothing: any item named by a pending stock-out transaction
            // or by a pending pick for this stock is left out entirely, whatever its quantity.
            // Both helpers are disposed when the method returns.
            using (var traceableTransactionBll = new BSMTraceableTransactionBLL())
            {
                using (var pickTraceableBll = new BSMPickTraceableBLL())
                {
                    // This call takes no stock ID, so it may name items of other stocks; those
                    // have no effect because the final query filters on StockID.
                    var pendingTraceableItems = await traceableTransactionBll.GetPostPendingTraceableItemsWithStockOutTransactionsAsync();

                    var traceableItemIds = new List<long>();

                    // Entries without a traceable item ID are skipped, since they match no item.
                    // The same ID may be added twice, which Contains tolerates.
                    pendingTraceableItems.ForEach(x =>
                    {
                        if (x.BSMTraceableItemID != null)
                        {
                            traceableItemIds.Add(x.BSMTraceableItemID.Value);
                        }
                    });

                    // Pending picks for this stock add their item IDs to the same exclusion list.
                    var pickedTraceableItems = pickTraceableBll.GetPendingByStockID(stockId);
                    pickedTraceableItems.ForEach(x =>
                    {

                        if (x.BSMTraceableItemID != null)
                        {
                            traceableItemIds.Add(x.BSMTraceableItemID.Value);
                        }
                    });

                    // Example: the stock holds items 5, 6 and 7, item 6 has a pending stock-out
                    // and item 7 is picked; only item 5 is returned.
                    return GetAll().Where(x => x.StockID == stockId && !x.Deleted && !(traceableItemIds.Contains(x.ID)))
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Lot items are reduced by quantity rather than excluded. Each pending stock-out, and then
        /// each pending pick for this stock, subtracts from the matching lot's Quantity on the
        /// loaded objects. A lot is dropped once it reaches zero or less, so the returned Quantity
        /// is what remains available, not the stored value.
        /// </summary>
        public async Task<List<BSMTraceableItem>> GetLotListByStockIdAsync(long stockId)
        {
            using (var bll = new BSMTraceableTransactionBLL())
            {
                using (var pickTraceableBll = new BSMPickTraceableBLL())
                {
                    var pendingTraceableItems = await bll.GetPostPendingTraceableItemsWithStockOutTransactionsAsync();
                    // Loaded into memory first so that the loops below can adjust quantities and
                    // remove entries.
                    var lotNumbersInStock = GetAll().Where(x => x.StockID == stockId && !x.Deleted).ToList();

                    foreach (var traceableTransaction in pendingTraceableItems)
                    {
                        // Equals(object, object) compares the boxed long with the nullable ID, so
                        // a null BSMTraceableItemID never matches. One lot can be reduced by
                        // several transactions in turn.
                        var lotItem = lotNumbersInStock.FirstOrDefault(x => Equals(x.ID, traceableTransaction.BSMTraceableItemID));
                        if (lotItem != null)
                        {
                            // Example: a lot with Quantity 10 and a pending stock-out of 4 is left
                            // at 6; a pending pick of 6 then leaves 0, and the lot is removed.
                            // Later entries for a removed lot find nothing and are ignored.
                            lotItem.Quantity -= traceableTransaction.Quantity;
                            if (lotItem.Quantity <= 0)
                            {
                                lotNumbersInStock.Remove(lotItem);
                            }
                        }
                    }

                    // Picks are applied after the transactions, against the already reduced
                    // quantities.
                    var pickedLotNumbers = pickTraceableBll.GetPendingByStockID(stockId);
                    foreach (var pickedLotNumber in pickedLotNumbers)
                    {
                        var lotItem = lotNumbersInStock.FirstOrDefault(x => Equals(x.ID, pickedLotNumber.BSMTraceableItemID));
                        if (lotItem != null)
                        {
                            lotItem.Quantity -= pickedLotNumber.Quantity;
                            if (lotItem.Quantity <= 0)
                            {
                                lotNumbersInStock.Remove(lotItem);
                            }
                        }
                    }

                    return lotNumbersInStock;
                }
            }
        }

        /// <summary>
        /// Serial list for a batch: finds the batch's transactions, then the traceable transactions
        /// linked to them. It returns this stock's non-deleted items that none of those traceable
        /// transactions reference. Unlike GetSerialListByStockId, pending picks play no part here.
        /// </summary>
        public async Task<List<BSMTraceableItem>> GetByBatchReferenceAndStockIdForSerailList(string batchReference, long stockId)
        {
            using (var bll = new BSMTraceableTransactionBLL())
            {
                using (var transactionBll = new BSMTransactionBLL())
                {
                    // The transactions for this batch supply the IDs that are compared against
                    // the traceable transactions' transaction IDs below.
                    var transactions = await transactionBll.GetByBatchReference(batchReference);
                    var transactionIds = new List<long>();
                    // A batch with no transactions gives an empty ID list, so nothing is excluded
                    // and every active item in the stock is returned.
                    transactions.ForEach(x => { transactionIds.Add(x.ID); });

                    // Get unprocessed transactions in Traceable Transaction table for all serial items
                    var traceableTransactions = bll.GetAll().Where(x => transactionIds.Contains(x.BSMTransactionID)).ToList();

                    var traceableItemIds = new List<long>();
                    // Null item IDs are skipped because they identify no item.
                    traceableTransactions.ForEach(x =>
                    {
                        if (x.BSMTraceableItemID != null)
                        {
                            traceableItemIds.Add(x.BSMTraceableItemID.Value);
                        }
                    });
                    return await GetAll().Where(x => x.StockID == stockId && x.Deleted == false && !(traceableItemIds.Contains(x.ID)))
                        .ToListAsync();
                }
            }
        }

        /// <summary>
        /// Lot Number List
        /// </summary>
        /// <param name="batchReference"></param>
        /// <param name="stockId"></param>
        public async Task<List<BSMTraceableItem>> GetByBatchReferenceAndStockIdForLotList(string batchReference, long stockId)
        {

            // Lot counterpart for a batch: subtracts the quantities of the batch's traceable
            // transactions from the matching lots in memory and drops lots that fall to zero or
            // below. Example: a lot of 12 with batch entries of 5 and 7 ends at 0 and is removed;
            // with only the 5, it is returned showing 7.
            using (var bll = new BSMTraceableTransactionBLL())
            {
                using (var transactionBll = new BSMTransactionBLL())
                {
                    var transactions = await transactionBll.GetByBatchReference(batchReference);
                    var transactionIds = new List<long>();
                    transactions.ForEach(x => { transactionIds.Add(x.ID); });

                    // Get unprocessed transactions in Traceable Transaction table for all lotnumber items
                    var traceableTransactions = await bll.GetAll().Where(x => transactionIds.Contains(x.BSMTransactionID)).ToListAsync();
                    // The stock's active lots are loaded here, before any quantity is reduced.
                    var lotNumbersInStock = await GetAll().Where(x => x.StockID == stockId && x.Deleted == false).ToListAsync();

                    foreach (var traceableTransaction in traceableTransactions)
                    {
                        var lotItem = lotNumbersInStock.FirstOrDefault(x => Equals(x.ID, traceableTransaction.BSMTraceableItemID));
                        if (lotItem != null)
                        {
                            lotItem.Quantity -= traceableTransaction.Quantity;
                            if (lotItem.Quantity <= 0)
                            {
                                lotNumbersInStock.Remove(lotItem);
                            }
                        }
                    }
                    return lotNumbersInStock;
                }
            }
        }

        /// <summary>
        /// Gets items in stock by given pick ID, deducts the quantity of fetching the records and the items no longer in stock.
        /// </summary>
        /// <param name="stockId"></param>
        /// <param name="pickId"></param>
        public async Task<List<BSMTraceableItem>> GetTraceableItemsByPickID(long stockId, long pickId)
        {
            // Starts from this stock's active items with a positive stored quantity, subtracts the
            // pick's settled entries and discards items left at zero or below. It then subtracts
            // every entry for the pick with no further filter, so an item can come back with a
            // zero or negative Quantity. Example: stored 10 less settled 3 gives 7; entries
            // totalling 4 leave 3, while entries totalling 8 leave -1, still listed.
            using (var pickTraceableBll = new BSMPickTraceableBLL())
            {
                // Get Settled picks items for this pick ID
                var settledPicks = await pickTraceableBll.GetPendingByPickID(pickId);

                // Get all the picked items for this pick ID i.e. main + remaining
                var allPicks = await pickTraceableBll.GetListAllByPickID(pickId);
                // The Quantity > 0 condition keeps exhausted items out before any deduction.
                var traceableItemsInStock = await GetAll().Where(x => x.StockID == stockId && x.Deleted == false && x.Quantity > 0).ToListAsync();


                foreach (var pendingPickTraceable in settledPicks)
                {
                    var traceableItem = traceableItemsInStock.FirstOrDefault(x => Equals(x.ID, pendingPickTraceable.BSMTraceableItemID));
                    if (traceableItem != null)
                    {
                        traceableItem.Quantity -= pendingPickTraceable.Quantity;
                    }
                }

                // We don't consider otherPendingPicks as this is not due to take affect now. These are the incomplete picks by other pickers
                traceableItemsInStock = traceableItemsInStock.Where(x => x.Quantity > 0).ToList();

                // Deduct all the picked items and the items not in stock anymore
                foreach (var pickedTraceable in allPicks)
                {
                    // Matching uses Equals with the nullable item ID, so entries without an item
                    // ID change nothing.
                    var traceableItem = traceableItemsInStock.FirstOrDefault(x => Equals(x.ID, pickedTraceable.BSMTraceableItemID));
                    if (traceableItem != null)
                    {
                        traceableItem.Quantity -= pickedTraceable.Quantity;
                    }
                }

                return traceableItemsInStock;
            }

        }

        /// <summary>
        /// Looks up by ID through the base query without a Deleted filter, so soft-deleted items
        /// are still returned.
        /// </summary>
        public async Task<BSMTraceableItem> GetById(long id)
        {
            return await GetAll().Where(x => x.ID == id).FirstOrDefaultAsync();
        }

        public async Task<List<BSMTraceableStockLevelVw>> GetListTraceableStockLevels()
        {
            // Reads the stock-level view through _dataContext, keeping only rows not flagged as
            // deleted.
            return await _dataContext.BSMTraceableStockLevelVw.Where(x => x.Deleted == false).ToListAsync();
        }


        /// <summary>
        /// Gets the BSMTraceableItem object with matching ID.
        /// </summary>
        /// <param name="id">Item object to match.</param>
        /// <returns>BSMTraceableItem</returns>
        public async Task<BSMTraceableItem> GetBSMTraceableItemByIdAsync(long id)
        {
            // Queries _dataContext directly and, like GetById, does not exclude deleted items.
            return await _dataContext.BSMTraceableItem
                .FirstOrDefaultAsync(x => x.ID == id);
        }

        /// <summary>
        /// Gets the BSMTraceableStockVw objects with matching ID.
        /// </summary>
        /// <param name="id">ID to match.</param>
        /// <returns>List</returns>
        public async Task<List<BSMTraceableStockVw>> GetListByStockIDAsync(long id)
        {
            // Filters on the view row's ID equal to the argument, not on a StockID column.
            return await _dataContext.BSMTraceableStockVw.Where(x => x.ID == id).ToListAsync();
        }

        public async Task<List<BSMTraceableTransaction>> GetByBSMTransactionIDAsync(long tranID)
        {
            // Delegates to the transaction helper, which is disposed only after its result has
            // been awaited.
            using (BSMTraceableTransactionBLL bll = new BSMTraceableTransactionBLL())
            {
                return await bll.GetByTransactionID(tranID);
            }
        }


        public async Task<List<TraceableItemDTO>> GetTraceablesByItemIDAsync(long stockId)
        {
            // Builds one DTO per active item of the stock, copying the item's fields and the
            // StockCode of the stock row, which is looked up once by ID.
            List<TraceableItemDTO> lstTraceableData = new List<TraceableItemDTO>();
            List<BSMTraceableItem> items = GetAll().Where(x => x.StockID == stockId && !x.Deleted).ToList();
            using (StockBLL stockBll = new StockBLL())
            {
                Stock selectedStock = stockBll.GetById(stockId);

                foreach (var lotitem in items)
                {

                    TraceableItemDTO itemDto = new TraceableItemDTO();
                    itemDto.ID = lotitem.ID;
                    itemDto.StockID = stockId;
                    itemDto.LotNumber = lotitem.LotNumber;
                    itemDto.SerialNumber = lotitem.SerialNumber;
                    itemDto.StockCode = selectedStock.StockCode;
                    // The item's quantity is converted to double for the DTO.
                    itemDto.Quantity = Convert.ToDouble(lotitem.Quantity);
                    itemDto.ExpiryDate = lotitem.ExpiryDate;
                    lstTraceableData.Add(itemDto);
                }

            }
            // All the work above is synchronous; Task.FromResult only wraps the finished list.
            return await Task.FromResult(lstTraceableData);
        }

        /// <summary>
        /// Same steps as GetSerialListByStockId: items named by pending stock-out transactions or
        /// by pending picks for this stock are excluded in full.
        /// </summary>
        public async Task<List<BSMTraceableItem>> GetSerialListByStockIdAsync(long stockId)
        {
            using (var traceableTransactionBll = new BSMTraceableTransactionBLL())
            {
                using (var pickTraceableBll = new BSMPickTraceableBLL())
                {
                    var pendingTraceableItems = await traceableTransactionBll.GetPostPendingTraceableItemsWithStockOutTransactionsAsync();

                    var traceableItemIds = new List<long>();

                    pendingTraceableItems.ForEach(x =>
                    {
                        if (x.BSMTraceableItemID != null)
                        {
                            traceableItemIds.Add(x.BSMTraceableItemID.Value);
                        }
                    });

                    var pickedTraceableItems = pickTraceableBll.GetPendingByStockID(stockId);
                    pickedTraceableItems.ForEach(x =>
                    {

                        if (x.BSMTraceableItemID != null)
                        {
                            traceableItemIds.Add(x.BSMTraceableItemID.Value);
                        }
                    });

                    return GetAll().Where(x => x.StockID == stockId && x.Deleted == false && !(traceableItemIds.Contains(x.ID)))
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Same in-memory deduction as GetLotListByStockIdAsync: pending stock-outs and then
        /// pending picks reduce each lot's Quantity, and lots at zero or below are dropped.
        /// </summary>
        public async Task<List<BSMTraceableItem>> GetLotListByStockId(long stockId)
        {
            using (var bll = new BSMTraceableTransactionBLL())
            {
                using (var pickTraceableBll = new BSMPickTraceableBLL())
                {
                    var pendingTraceableItems = await bll.GetPostPendingTraceableItemsWithStockOutTransactionsAsync();
                    var lotNumbersInStock = GetAll().Where(x => x.StockID == stockId && x.Deleted == false).ToList();

                    foreach (var traceableTransaction in pendingTraceableItems)
                    {
                        var lotItem = lotNumbersInStock.FirstOrDefault(x => Equals(x.ID, traceableTransaction.BSMTraceableItemID));
                        if (lotItem != null)
                        {
                            lotItem.Quantity -= traceableTransaction.Quantity;
                            if (lotItem.Quantity <= 0)
                            {
                                lotNumbersInStock.Remove(lotItem);
                            }
                        }
                    }

                    var pickedLotNumbers = pickTraceableBll.GetPendingByStockID(stockId);
                    foreach (var pickedLotNumber in pickedLotNumbers)
                    {
                        var lotItem = lotNumbersInStock.FirstOrDefault(x => Equals(x.ID, pickedLotNumber.BSMTraceableItemID));
                        if (lotItem != null)
                        {
                            lotItem.Quantity -= pickedLotNumber.Quantity;
                            if (lotItem.Quantity <= 0)
                            {
                                lotNumbersInStock.Remove(lotItem);
                            }
                        }
                    }

                    return lotNumbersInStock;
                }
            }
        }

        /// <summary>
        /// Reports the quantity of each traceable item allocated to sales orders not yet
        /// despatched, per transaction, optionally limited to a stock code and one item ID. Any
        /// exception while building or running the query makes the method return null rather than
        /// an empty list, so callers must check for null.
        /// </summary>
        public async Task<List<TraceableAllocationsDTO>> GetTraceableAllocations(string stockCode, long? traceItemID)
        {
            StringBuilder query = new StringBuilder();
            var parameters = new List<object>();
            try
            {
                // ISNULL turns missing lot or serial numbers into empty strings, and Allocated
                // sums the traceable transaction quantities within each group.
                query.AppendLine("Select BI.ID, ST.StockCode, ISNULL(BI.LotNumber, '') as LotNumber, BI.ExpiryDate,");
                query.AppendLine("ISNULL(BI.SerialNumber, '') as SerialNumber , BI.Quantity,");
                query.AppendLine("SUM(BTI.Quantity) as Allocated, BTI.BSMTransactionID, DO.OrderNumber, DO.AccountRef, DO.Name");
                query.AppendLine(" from BSMTraceableTransaction BTI");
                query.AppendLine("INNER JOIN BSMTraceableItem BI on BI.ID = BTI.BSMTraceableItemID");
                // These join conditions keep only non-deleted items and stock. The later joins
                // keep only transactions without an error, and orders with Despatched = 0 that are
                // neither deleted nor in error.
                query.AppendLine("AND BI.Deleted != 1");
                query.AppendLine("INNER JOIN Stock ST on ST.StockCode = BI.StockCode");
                query.AppendLine("AND ST.Deleted != 1");

                // The stock code filter becomes part of the Stock join's ON clause and is passed
                // as a SQL parameter. A null or empty code adds neither the filter nor the
                // parameter.
                if (!string.IsNullOrEmpty(stockCode))
                {
                    query.AppendLine("AND ST.StockCode = @stockCode");
                    parameters.Add(new SqlParameter("@stockCode", stockCode));
                }
                query.AppendLine("INNER JOIN BSMTransaction BT on BT.ID = BTI.BSMTransactionID");
                query.AppendLine("AND BT.Deleted != 1 AND BT.HasError != 1");
                query.AppendLine("INNER JOIN BSMDespatchedSOPOrder DO on DO.BatchReference = BT.BatchReference");
                query.AppendLine("AND DO.Despatched = 0 AND DO.Deleted != 1 AND DO.HasError != 1");

                // The item filter, added only when an ID is given, is the query's only WHERE
                // clause.
                if (traceItemID != null)
                {
                    query.AppendLine("WHERE BI.ID = " + traceItemID.Value.ToString());
                }
                // The GROUP BY lists every non-aggregated column, so each row is one combination
                // of item, transaction and order details.
                query.AppendLine("GROUP BY BI.ID, ST.StockCode, BI.LotNumber, BI.ExpiryDate, BI.SerialNumber, BI.Quantity, BTI.BSMTransactionID, DO.OrderNumber, DO.AccountRef, DO.Name;");

                var sql = query.ToString();
                // Column aliases in the SELECT must match TraceableAllocationsDTO property names
                // for SqlQuery to fill them.
                return await Task.FromResult(await _dataContext.Database.SqlQuery<TraceableAllocationsDTO>(sql, parameters.ToArray()).ToListAsync());

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same allocation report for all items and stock codes, without the order number, account
        /// reference and name columns. It also returns null on any exception.
        /// </summary>
        public async Task<List<TraceableAllocationsDTO>> GetAllTraceableAllocations()
        {
            StringBuilder query = new StringBuilder();
            try
            {

                query.AppendLine("Select BI.ID, ST.StockCode, ISNULL(BI.LotNumber, '') as LotNumber, BI.ExpiryDate,");
                query.AppendLine("ISNULL(BI.SerialNumber, '') as SerialNumber , BI.Quantity,");
                query.AppendLine("SUM(BTI.Quantity) as Allocated, BTI.BSMTransactionID from BSMTraceableTransaction BTI");
                query.AppendLine("INNER JOIN BSMTraceableItem BI on BI.ID = BTI.BSMTraceableItemID");
                query.AppendLine("AND BI.Deleted != 1");
                query.AppendLine("INNER JOIN Stock ST on ST.StockCode = BI.StockCode");
                query.AppendLine("AND ST.Deleted != 1");
                query.AppendLine("INNER JOIN BSMTransaction BT on BT.ID = BTI.BSMTransactionID");
                query.AppendLine("AND BT.Deleted != 1 AND BT.HasError != 1");
                query.AppendLine("INNER JOIN BSMDespatchedSOPOrder DO on DO.BatchReference = BT.BatchReference");
                query.AppendLine("AND DO.Despatched = 0 AND DO.Deleted != 1 AND DO.HasError != 1");
                // Grouping only by item fields and transaction means that all allocations of one
                // item within one transaction are summed into a single row.
                query.AppendLine("GROUP BY BI.ID, ST.StockCode, BI.LotNumber, BI.ExpiryDate, BI.SerialNumber, BI.Quantity, BTI.BSMTransactionID;");

                var sql = query.ToString();
                return await Task.FromResult(await _dataContext.Database.SqlQuery<TraceableAllocationsDTO>(sql).ToListAsync());

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies seven fields (lot, serial, expiry, quantity, stock ID, stock code and Deleted)
        /// from the caller's entity onto the row loaded through _dataContext, then hands that row
        /// to the base Update. Fields not listed keep their stored values. When no row has the
        /// entity's ID, the caller's entity goes to the base Update as it is.
        /// </summary>
        public override BSMTraceableItem Update(BSMTraceableItem entity)
        {
            BSMTraceableItem item = _dataContext.BSMTraceableItem.Where(x => x.ID == entity.ID).FirstOrDefault();
            if (item == null)
            {
                // The caller's entity is passed on unchanged, including its ID.
                item = entity;
                return base.Update(item);
            }

            // Only these fields are copied; any other property on the incoming entity is ignored
            // on this path.
            item.LotNumber = entity.LotNumber;
            item.SerialNumber = entity.SerialNumber;
            item.ExpiryDate = entity.ExpiryDate;
            item.Quantity = entity.Quantity;
            item.StockID = entity.StockID;
            item.StockCode = entity.StockCode;
            item.Deleted = entity.Deleted;
            return base.Update(item);
        }



        /// <summary>
        /// Soft delete: sets Deleted on the row loaded by ID and saves through _dataContext.
        /// Returns the row only when it was found and the save reports at least one change; returns
        /// null when the entity is null or no row matches.
        /// </summary>
        public async Task<BSMTraceableItem> DeleteTraceableItem(BSMTraceableItem entity)
        {
            if (entity != null)
            {
                var selected = await _dataContext.BSMTraceableItem.Where(x => x.ID == entity.ID).FirstOrDefaultAsync();
                if (selected != null)
                {
                    selected.Deleted = true;
                }
                // SaveChangesAsync runs even when no row matched, and its count decides whether
                // the row or null is returned.
                if (await _dataContext.SaveChangesAsync() > 0)
                    return selected;
            }
            return null;
        }

        /// <summary>
        /// Inserts through the base Insert when no row has the entity's ID. Otherwise copies the
        /// same seven fields as Update onto the loaded row and calls the base Update. The lookup is
        /// synchronous, and Task.FromResult only wraps the base result.
        /// </summary>
        public async Task<BSMTraceableItem> Upsert(BSMTraceableItem entity)
        {
            BSMTraceableItem item = _dataContext.BSMTraceableItem.Where(x => x.ID == entity.ID).FirstOrDefault();
            if (item == null)
            {
                item = entity;
                return await Task.FromResult(base.Insert(item));
            }

            item.LotNumber = entity.LotNumber;
            item.SerialNumber = entity.SerialNumber;
            item.ExpiryDate = entity.ExpiryDate;
            item.Quantity = entity.Quantity;
            item.StockID = entity.StockID;
            item.StockCode = entity.StockCode;
            item.Deleted = entity.Deleted;
            return await Task.FromResult(base.Update(item));
        }
    }
}
