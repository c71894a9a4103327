/*
 * Reads and changes BSMTransaction stock movement rows, mostly by filtering on the status flags
 * Deleted, Confirmed, HasError, Posted and PostPending. A row is deleted by setting its Deleted
 * flag and saving, never by removing it. Most writes go through the Update override, which reloads
 * the row by ID and copies only its status fields onto it. A few methods use the separate
 * _dataContext field directly and save through it. Inserts stamp the flags and CreatedDate from
 * GalvavioDataContext.GetDateTime. Lot and serial links are written through
 * BSMTraceableTransactionBLL only after the parent transaction has an ID.
 */
using AutoMapper;
using Galvavio.Common;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.DTO;
using Galvavio.Data.Core.ReportEntities;
using Galvavio.Global;
using CoreBase.Utils;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Validation;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    /// This class is an auto-generated EntityModel
    /// </summary>
    /// <remarks>
    /// Table BSMTransaction
    /// Description BSMTransaction Records
    /// Purpose: Contains all methods which handle Selects, Inserts, Updates and Deletes for the BSMTransaction database Table
    /// </remarks>
    public class BSMTransactionBLL : GalvavioVwEntityModel<BSMTransaction, BSMTransactionVw>
    {
        //_dataContext required for joins
        private GalvavioDataContext _dataContext;
        /// <summary>
        /// The base class gets a newly constructed context, and _dataContext comes from
        /// CreateDataContext. The audit log reads, the lock checks, ReversePickAsync and
        /// SetStockTakePosted query _dataContext and save through its own SaveChanges.
        /// </summary>
        public BSMTransactionBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        /// <summary>
        /// get single or default object by id
        /// </summary>
        /// <returns>Valid BSMTransaction</returns>
        public BSMTransaction GetByID(long id)
        {
            // Returns null when no row has the ID. There is no Deleted filter, so soft-deleted
            // rows are found too. Update, Delete and Restore all look rows up through this method.
            return base.GetFirstOrDefault(x => x.ID == id);
        }
        /// <summary>
        /// Returns every row not soft-deleted, whatever its confirmed, posted or error state.
        /// </summary>
        public async Task<List<BSMTransaction>> GetListAll()
        {
            return await base.GetAll(x => x.Deleted == false).ToListAsync();
        }

        /// <summary>
        /// Confirmed and unconfirmed rows are both included; only posted, errored and deleted rows
        /// are left out.
        /// </summary>
        public async Task<List<BSMTransaction>> GetListAllUnPosted()
        {
            return await base.GetAll(x => x.Deleted == false && x.Posted == false && x.HasError == false).ToListAsync();
        }

        /// <summary>
        /// Runs synchronously. GetPendingDespatchQuantity then narrows this result to chosen
        /// batches.
        /// </summary>
        public List<BSMTransaction> GetListAllBySalesOrderItemID(long salesOrderItemID)
        {
            return base.GetAll(x => x.Deleted == false && x.Confirmed == true && x.HasError == false && x.SalesOrderItemID == salesOrderItemID).ToList();
        }

        /// <summary>
        /// get single or default object by id from the vw
        /// </summary>
        /// <returns>Valid BSMTransaction</returns>
        public BSMTransactionVw GetVwByID(long id)
        {
            return base.GetVwFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Returns only the unconfirmed, error-free rows of the batch, which is the set
        /// UpdateToConfirmedByBatchReference confirms.
        /// </summary>
        public async Task<List<BSMTransaction>> GetByBatchReference(string batchReference)
        {
            return await base.GetAll(x => x.BatchReference == batchReference && x.Deleted == false && x.HasError == false && x.Confirmed == false).ToListAsync();
        }

        /// <summary>
        /// Returns the first unconfirmed, error-free row of the batch for that purchase order item,
        /// or null if there is none.
        /// </summary>
        public async Task<BSMTransaction> GetByBatchReferenceAndPOPItemId(string batchReference, long purchaseOrderItemID)
        {
            return await base.GetAll(x => x.BatchReference == batchReference && x.PurchaseOrderItemID == purchaseOrderItemID && x.Deleted == false && x.HasError == false && x.Confirmed == false).FirstOrDefaultAsync();
        }

        public BSMTransaction GetByBatchReferenceAndSalesOrderItemId(string batchReference, long salesOrderItemId)
        {
            return base.GetFirstOrDefault(x => x.BatchReference == batchReference && x.SalesOrderItemID == salesOrderItemId && x.Deleted == false && x.HasError == false && x.Confirmed == false);
        }

        /// <summary>
        /// pageNumber is 1-based. For example, page 3 with a page size of 20 skips 40 rows and
        /// returns rows 41 to 60, newest AuditLogId first. The query runs synchronously through
        /// ToList and is then wrapped in a completed task.
        /// </summary>
        public async Task<List<BSMAuditLogVw>> GetVwAuditLogPaged(int pageNumber, int pageSize)
        {
            return await Task.FromResult(_dataContext.BSMAuditLogVw
                .OrderByDescending(x => x.AuditLogId)
                .Skip(pageSize * (pageNumber - 1))
                .Take(pageSize).ToList());
        }

        /// <summary>
        /// Returns the whole audit view with no filter or ordering.
        /// </summary>
        public async Task<List<BSMAuditLogVw>> GetVwAuditLog()
        {
            return await _dataContext.BSMAuditLogVw.ToListAsync();
        }

        public async Task<List<BSMAuditLogVw>> GetVwAuditLogFromDate(string fromDate)
        {
            // fromDate must be exactly eight digits in year, month, day order once trimmed. Any
            // other form throws FormatException. The parsed value is midnight, so the >= test
            // includes the whole of that day.
            DateTime selectedDate = DateTime.ParseExact(fromDate.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);
            return await _dataContext.BSMAuditLogVw.Where(x => x.LogDate >= selectedDate).ToListAsync();
        }

        /// <summary>
        /// Unfiltered, so deleted and errored rows are included.
        /// </summary>
        public async Task<List<BSMTransactionVw>> GetVwListAll()
        {
            return await GetVwAll().ToListAsync();
        }

        public async Task<List<BSMTransactionVw>> GetVwListAllFromDate(string fromDate)
        {
            // Parsed the same way as in GetVwAuditLogFromDate, but compared against the
            // transaction's CreatedDate.
            DateTime selectedDate = DateTime.ParseExact(fromDate.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);
            return await GetVwAll().Where(x => x.CreatedDate >= selectedDate).ToListAsync();
        }

        public async Task<List<BSMTransactionVw>> GetVwListAllByBatchReferenceAndSalesOrderNumber(string batchReference, int orderNumber)
        {
            // Only confirmed, error-free, undeleted view rows of the batch and order are returned.
            return await base.GetVwAll(x => x.BatchReference == batchReference && x.SalesOrderNumber == orderNumber && x.Deleted == false && x.HasError == false && x.Confirmed == true).ToListAsync();
        }

        public async Task<List<BSMTransactionVw>> GetErrorVwListAllByBatchReferenceAndSalesOrderNumber(string batchReference, int orderNumber)
        {
            // Same as the method above but without the HasError filter, so rows with errors are
            // returned alongside the good ones.
            return await base.GetVwAll(x => x.BatchReference == batchReference && x.SalesOrderNumber == orderNumber && x.Deleted == false && x.Confirmed == true).ToListAsync();
        }

        /// <summary>
        /// Both branches require rows that are confirmed, error-free, undeleted, unposted and not
        /// pending. With holdStockFromPosting set, stock-take rows also need PostToSage, which
        /// SetStockTakePosted sets; other transaction types pass unchanged. The query task is
        /// returned directly rather than awaited.
        /// </summary>
        public Task<List<BSMTransactionVw>> GetVwListAllPending(bool holdStockFromPosting)
        {
            if (holdStockFromPosting)
            {
                return base.GetVwAll(x => x.Deleted == false && x.HasError == false && x.Posted == false && x.PostPending == false && x.Confirmed == true && (x.TranTypeID != (long)TranType.StockTake || (x.PostToSage == true && x.TranTypeID == (long)TranType.StockTake))).ToListAsync();
            }
            else
            {
                return base.GetVwAll(x => x.Deleted == false && x.HasError == false && x.Posted == false && x.PostPending == false && x.Confirmed == true ).ToListAsync();
            }
        }

        public async Task<List<BSMTransactionVw>> GetVwListAllStockTake()
        {
            // Stock-take rows that GetVwListAllPending would hold back until PostToSage is set.
            return await base.GetVwAll(x => x.Deleted == false && x.HasError == false && x.Posted == false && x.PostPending == false && x.Confirmed == true && x.TranTypeID == (long)TranType.StockTake).ToListAsync();
        }

        public async Task<List<BSMTransaction>> GetAllStockOutConfirmedPostPending()
        {
            // Returns entity rows rather than view rows, only of the StockOut type, that are ready
            // to post.
            return await base.GetAll(x => x.Deleted == false && x.HasError == false && x.Posted == false && x.PostPending == false && x.Confirmed == true && x.TranTypeID == (long)TranType.StockOut).ToListAsync();
        }

        public async Task<List<BSMTransaction>> GetAllByBatchReference(string batchReference)
        {
            // Confirmed, error-free rows of the batch, whether posted or not.
            return await base.GetAll(x => x.Deleted == false && x.HasError == false && x.Confirmed == true && x.BatchReference == batchReference).ToListAsync();
        }

        public async Task<List<BSMTransactionVw>> GetVwListAllUnconfirmed()
        {
            // Unconfirmed rows that are neither posted, deleted nor in error.
            return await base.GetVwAll(x => x.Deleted == false && x.HasError == false && x.Posted == false && x.Confirmed == false).ToListAsync();
        }

        public async Task<List<BSMTransactionVw>> GetVwListAllErrors()
        {
            // Errored rows that are not deleted; RestoreByVwList, RestoreByVw, Restore and
            // RestoreByBatch clear this flag again.
            return await base.GetVwAll(x => x.Deleted == false && x.HasError == true).ToListAsync();
        }

        /// <summary>
        /// The same server clock used for every CreatedDate and LastUpdated stamp in this class.
        /// </summary>
        public DateTime GetServerDate()
        {
            return GalvavioDataContext.GetDateTime();
        }

        public async Task<BSMTransaction> ReversePickAsync(BSMTransaction picked)
        {
            // Looks for the one open Picked row for the order and stock code. SingleOrDefaultAsync
            // throws InvalidOperationException if more than one row matches.
            var transaction = await _dataContext.BSMTransaction.SingleOrDefaultAsync(t =>
                t.SalesOrderNumber == picked.SalesOrderNumber && t.StockCode.Equals(picked.StockCode, StringComparison.InvariantCultureIgnoreCase) && t.TranTypeID == (long)TranType.Picked
                && !t.Deleted && !t.Posted);
            if (transaction == null)
            {
                throw new ObjectNotFoundException(
                    $"Couldn't find transaction for SONumber:{picked?.SalesOrderNumber}, StockCode:{picked?.StockCode} in the database.");
            }

            // A soft delete, saved at once through _dataContext rather than through the Update
            // override.
            transaction.Deleted = true;
            await _dataContext.SaveChangesAsync();
            return transaction;
        }

        public async Task<List<DespatchTransactionReportDTO>> GetAllByBatchReferenceAndOrderNumber(string batchReference, int orderNumber)
        {
            // Loads every view row of the order and batch, including deleted and errored ones.
            // When none exist the method returns null rather than an empty list.
            var transactions = base.GetVwAll(x => x.SalesOrderNumber == orderNumber && x.BatchReference == batchReference).ToList();
            DateTime? transDate = null;
            if (transactions.Count > 0)
            {
                // The first row's TranDate is the cut-off date. Only posted, confirmed, error-free
                // rows from other batches dated before it count as earlier despatches.
                transDate = transactions.First().TranDate;
                var priorTransactions = base.GetVwAll(x => x.SalesOrderNumber == orderNumber 
                && x.BatchReference != batchReference && x.TranDate < transDate 
                && x.Deleted != true && x.Confirmed == true && x.Posted == true && x.HasError != true).ToList();

                // Errored or deleted rows give their quantity back to the remaining amount. For
                // example, Quantity 5 and QuantityRemaining 2 become Quantity 0 and
                // QuantityRemaining 7. These changes are made in memory and this method does not
                // save them.
                transactions.Where(x => x.HasError == true || x.Deleted == true).ToList().ForEach(x => { x.QuantityRemaining = x.QuantityRemaining + x.Quantity; x.Quantity = 0; });
                foreach (var tran in transactions)
                {
                    // Only the first earlier row for the same sales order item is subtracted.
                    var priorTran = priorTransactions.FirstOrDefault(x => x.SalesOrderItemID == tran.SalesOrderItemID);
                    if (priorTran != null)
                    {
                        // For example, a remaining 7 with an earlier Quantity of 10 gives minus 3,
                        // which is then floored to 0.
                        tran.QuantityRemaining = tran.QuantityRemaining - priorTran.Quantity;
                        if (tran.QuantityRemaining < 0)
                            tran.QuantityRemaining = 0;
                    }
                }

                // Drops lines where nothing is left to despatch and nothing was moved in this
                // batch.
                transactions = transactions.Where(x => x.QuantityRemaining > 0 || x.Quantity > 0).ToList();


                var results = new List<DespatchTransactionReportDTO>();
                using (var bllTraceableTransaction = new BSMTraceableTransactionBLL())
                {
                    using (var stockBll = new StockBLL())
                    {
                        var itemIDs = new List<short>();
                        var stocks = stockBll.GetVwAll();
                        foreach (var transaction in transactions)
                        {
                            var dispatchTran = new DespatchTransactionReportDTO();
                            dispatchTran = dispatchTran.SetTransaction(transaction);
                            // When no stock record is found, the line is reported as untracked
                            // with no expiry date.
                            var stock = stocks.FirstOrDefault(x => x.ID == transaction.StockID);
                            if (stock != null)
                            {
                                dispatchTran.LotTracked = stock.LotTracked;
                                dispatchTran.SerialTracked = stock.SerialTracked;
                                dispatchTran.HasExpiryDate = stock.ExpiryDate;
                            }
                            else
                            {
                                dispatchTran.LotTracked = false;
                                dispatchTran.SerialTracked = false;
                                dispatchTran.HasExpiryDate = false;
                            }

                            // TrackedItem is set only for lot or serial tracked stock; otherwise
                            // it keeps the DTO's own value.
                            if (dispatchTran.LotTracked || dispatchTran.SerialTracked)
                            {
                                dispatchTran.TrackedItem = true;
                            }
                            results.Add(dispatchTran);
                            if (dispatchTran.ItemNumber.HasValue)
                            {
                                itemIDs.Add(dispatchTran.ItemNumber.Value);
                            }
                        }

                        return await Task.FromResult(results);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the quantity of the batch records for the specific sales order item that belong to the batches pending despatch
        /// </summary>
        /// <param name="salesOrderItemID"></param>
        public async Task<decimal?> GetPendingDespatchQuantity(long salesOrderItemID, int orderNumber, string batchReference)
        {
            // The pending despatch list for the order and batch supplies the batch references to
            // count.
            using (var bll = new BSMDespatchedSOPOrderBLL())
            {
                var despatched = bll.GetPendingDespatchList(orderNumber, batchReference);
                var masterTran = GetListAllBySalesOrderItemID(salesOrderItemID);
                var batchReferenceList = new List<string>();
                despatched.ForEach(x =>
                {
                    batchReferenceList.Add(x.BatchReference);
                });

                // Keeps only confirmed, error-free rows of this sales order item whose batch is in
                // that list. For example, rows in batches A (3), B (2) and C (4), with A and C
                // pending, sum to 7.
                masterTran = masterTran.Where(x => batchReferenceList.Contains(x.BatchReference)).ToList();
                var qty = masterTran.Sum(x => x.Quantity);
                // A null sum becomes 0.
                return await Task.FromResult(qty.GetValueOrDefault());
            }
        }

        /// <summary>
        /// The order counts as locked while it has any Picked or Despatched row that is not posted,
        /// pending, errored or deleted.
        /// </summary>
        public async Task<bool> IsOrderLocked(long salesOrderId)
        {
            var result = await _dataContext.BSMTransaction.FirstOrDefaultAsync(t => t.SalesOrderID == salesOrderId && (t.TranTypeID == (long)TranType.Picked || t.TranTypeID == (long)TranType.Despatched) && !t.Posted && !t.PostPending && !t.HasError && !t.Deleted);
            return result != null;
        }

        /// <summary>
        /// Unlike IsOrderLocked, this checks only whether any BSMLock row exists for the order
        /// number.
        /// </summary>
        public async Task<bool> IsSalesOrderLocked(long orderNumber)
        {
            var result = await _dataContext.BSMLock.FirstOrDefaultAsync(t => t.OrderNumber == orderNumber );
            return result != null;
        }

        /// <summary>
        /// The caller's status flags and CreatedDate are overwritten, so every row inserted this
        /// way starts confirmed, unposted and error-free.
        /// </summary>
        public override BSMTransaction Insert(BSMTransaction entity)
        {
            entity.Deleted = false;
            entity.Confirmed = true;
            entity.HasError = false;
            entity.Posted = false;
            entity.PostPending = false;
            entity.CreatedDate = GalvavioDataContext.GetDateTime();
            return base.Insert(entity);
        }

        /// <summary>
        /// Same as Insert except that the row starts unconfirmed.
        /// </summary>
        public BSMTransaction InsertUnconfirmed(BSMTransaction entity)
        {
            entity.Deleted = false;
            entity.Confirmed = false;
            entity.HasError = false;
            entity.Posted = false;
            entity.PostPending = false;
            entity.CreatedDate = GalvavioDataContext.GetDateTime();
            return base.Insert(entity);
        }

        public async Task<InsertWithTraceableTransactionDTO> InsertWithTraceableTransaction(InsertWithTraceableTransactionDTO entity)
        {
            // An ID of zero or less means a new transaction, which is inserted unconfirmed. An
            // existing transaction is kept as passed, without resetting its flags.
            if (entity.Transaction.ID <= 0)
            {
                entity.Transaction.Deleted = false;
                entity.Transaction.Confirmed = false;
                entity.Transaction.HasError = false;
                entity.Transaction.Posted = false;
                entity.Transaction.PostPending = false;
                entity.Transaction.CreatedDate = GalvavioDataContext.GetDateTime();
                entity.Transaction = base.Insert(entity.Transaction);
            }

            using (var bllTraceableTransaction = new BSMTraceableTransactionBLL())
            {
                var delTraceables = await bllTraceableTransaction.GetByTransactionID(entity.Transaction.ID);
                // Existing traceable links are cleared before the incoming list is written.
                foreach (var delTraceable in delTraceables) await bllTraceableTransaction.DeleteTraceableTransaction(delTraceable); //deletes all the records associated with the transaction 
                var traceablesToAdd = new List<BSMTraceableTransaction>();
                BSMTraceableTransaction traceableTransaction;
                foreach(var item in entity.Traceables)
                {
                    // If a link row for this transaction and traceable item is still found, it is
                    // reused and overwritten; otherwise a new one is built.
                    traceableTransaction = await bllTraceableTransaction.GetByTransactionIDAndTraceableItemID(entity.Transaction.ID, item.ID);
                    if (traceableTransaction == null)
                    {
                        traceableTransaction = new BSMTraceableTransaction();
                    }
                    traceableTransaction.BSMTraceableItemID = item.ID;
                    traceableTransaction.BSMTransactionID = entity.Transaction.ID;
                    traceableTransaction.ExpiryDate = item.ExpiryDate;
                    traceableTransaction.LotNumber = item.LotNumber;
                    traceableTransaction.SerialNumber = item.SerialNumber;
                    if (string.IsNullOrEmpty(item.LotNumber))
                    {
                        // serial tracked                        
                        traceableTransaction.Quantity = item.Quantity; //if it is serial tracked then saves on the item quantity
                    }
                    else
                    {
                        //lot tracked
                        traceableTransaction.Quantity = item.QuantityOut; //else saves on the moved quantity
                    }

                    // New links with zero or negative quantity are skipped. Existing links are
                    // updated whatever their quantity.
                    if (traceableTransaction.ID <= 0 && traceableTransaction.Quantity > 0)
                    {
                        traceablesToAdd.Add(traceableTransaction);
                    }
                    else if (traceableTransaction.ID > 0)
                    {
                        bllTraceableTransaction.Update(traceableTransaction);
                    }
                }

                // All new links are inserted in one call after the loop.
                bllTraceableTransaction.InsertList(traceablesToAdd);
            }

            // base.Update bypasses the override, so the whole entity is written, not just its
            // status fields.
            if (entity.SetToConfirmed)
            {
                entity.Transaction.Confirmed = true;
                base.Update(entity.Transaction);
            }

            return entity;
        }

        public async Task<InsertWithTraceableItemDTO> InsertWithTraceableItem(InsertWithTraceableItemDTO entity)
        {
            // Unlike InsertWithTraceableTransaction, the flags and CreatedDate are reset even for
            // an existing transaction. An already confirmed row therefore goes back to unconfirmed
            // unless SetToConfirmed is set.
            entity.Transaction.Deleted = false;
            entity.Transaction.Confirmed = false;
            entity.Transaction.HasError = false;
            entity.Transaction.Posted = false;
            entity.Transaction.PostPending = false;
            entity.Transaction.CreatedDate = GalvavioDataContext.GetDateTime();

            // Only an ID of exactly 0 inserts; any other ID, including a negative one, goes to
            // base.Update.
            if (entity.Transaction.ID == 0)
            {
                entity.Transaction = base.Insert(entity.Transaction);
            }
            else
            {
                entity.Transaction = base.Update(entity.Transaction);
            }

            using (var blltraceableTransaction = new BSMTraceableTransactionBLL())
            {
                var traceableTransactions = new List<BSMTraceableTransaction>();
                foreach (var item in entity.TraceableItems)
                {
                    var traceableTransaction = new BSMTraceableTransaction();
                    traceableTransaction.BSMTransactionID = entity.Transaction.ID;
                    traceableTransaction.BSMTraceableItemID = item.TraceableItemID;
                    traceableTransaction.ExpiryDate = item.ExpiryDate;
                    traceableTransaction.Quantity = item.Quantity;
                    // The single TraceableNumber goes to SerialNumber or LotNumber, depending on
                    // the DTO-level SerialTracked flag.
                    if (entity.SerialTracked)
                    {
                        traceableTransaction.SerialNumber = item.TraceableNumber;
                    }
                    else
                    {
                        traceableTransaction.LotNumber = item.TraceableNumber;
                    }

                    // An item that already carries a traceable transaction ID updates that row.
                    // Only items without an ID are inserted.
                    if (item.TraceableTransactionID != null)
                    {
                        traceableTransaction.ID = item.TraceableTransactionID.Value;
                        blltraceableTransaction.Update(traceableTransaction);
                    }
                    else
                    {
                        blltraceableTransaction.Insert(traceableTransaction);
                    }
                    
                }
            }

            // As in InsertWithTraceableTransaction, confirmation is a second write through
            // base.Update.
            if (entity.SetToConfirmed)
            {
                entity.Transaction.Confirmed = true;
                base.Update(entity.Transaction);
            }

            // All the work above is synchronous, and the result is wrapped in a completed task.
            return await Task.FromResult(entity);
        }

        public async Task<bool> SetStockTakePosted(UpdateStockTakeSageDateDTO entity)
        {
            // Loads the rows through _dataContext. IDs with no row are ignored, and the method
            // returns true even when nothing matched.
            var updrec = await _dataContext.BSMTransaction.Where(x => entity.IDs.Contains(x.ID)).ToListAsync();
            foreach (BSMTransaction tran in updrec)
            {
                // Setting PostToSage releases these stock-take rows from the hold in
                // GetVwListAllPending(true).
                tran.PostToSage = true;
                tran.SageDate = entity.SageDate;
            }
            _dataContext.SaveChanges();
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateToConfirmedByBatchReference(UpdateToConfirmedByBatchReferenceDTO entity)
        {
            // Only the unconfirmed, error-free, undeleted rows of the batch are picked up, so rows
            // that are already confirmed keep their TranDate and Reference.
            var trans = await GetByBatchReference(entity.BatchReference.ToString());
            // One timestamp is shared by every row in the batch.
            var dateTime = GalvavioDataContext.GetDateTime();
            foreach (var x in trans)
            {
                x.Confirmed = true;
                x.LastUpdated = dateTime;
                x.TranDate = entity.TransactionDate;
                x.Reference = entity.Reference;

                // base.Update is used because the override would drop TranDate and Reference,
                // which it does not copy.
                base.Update(x);
            }
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Reloads the stored row and copies only Deleted, Confirmed, HasError, ErrorText,
        /// DatePosted and Posted, then stamps LastUpdated from the server clock. PostPending and
        /// all other fields are not copied from the argument. Throws if the ID has no row.
        /// </summary>
        public override BSMTransaction Update(BSMTransaction entity)
        {
            var tran = GetByID(entity.ID);
            if (tran == null)
            {
                throw new Exception("Transaction ID does not exist");
            }
            else
            {
                tran.Deleted = entity.Deleted;
                tran.Confirmed = entity.Confirmed;
                tran.HasError = entity.HasError;
                tran.ErrorText = entity.ErrorText;
                tran.DatePosted = entity.DatePosted;
                tran.Posted = entity.Posted;
                tran.LastUpdated = GalvavioDataContext.GetDateTime();

                return base.Update(tran);
            }


        }

        /// <summary>
        /// A soft delete. A missing ID is silently ignored, and the result is always 1.
        /// </summary>
        public async Task<int> DeleteByID(long id)
        {
            BSMTransaction tran = GetByID(id);
            if (tran != null)
            {
                tran.Deleted = true;
                tran.LastUpdated = GalvavioDataContext.GetDateTime();
                // The Update override stamps LastUpdated again, so the value set just above is
                // replaced.
                this.Update(tran);
            }
            return await Task.FromResult(1);
        }

        /// <summary>
        /// Same soft delete as DeleteByID, but a missing ID throws.
        /// </summary>
        public void Delete(long id)
        {
            var tran = GetByID(id);
            if (tran == null)
            {
                throw new Exception("Transaction ID does not exist");
            }
            else
            {
                tran.Deleted = true;
                tran.LastUpdated = GalvavioDataContext.GetDateTime();

                this.Update(tran);
            }
        }

        /// <summary>
        /// A missing ID is ignored, and the result is true either way.
        /// </summary>
        public async Task<bool> Confirm(BSMTransactionVw tran)
        {
            var transaction = GetByID(tran.ID);
            if (transaction != null)
            {
                transaction.Confirmed = true;
                transaction.LastUpdated = GalvavioDataContext.GetDateTime();
                this.Update(transaction);
            }
            return await Task.FromResult(true);
        }

        public async Task<bool> ConfirmByBatch(BSMTransactionVw trans)
        {
            // Matches every row of the batch, including deleted and errored ones.
            var transactions = this.GetAll(t => t.BatchReference == trans.BatchReference);
            var dateTime = GalvavioDataContext.GetDateTime();

            foreach (var transaction in transactions)
            {
                transaction.Confirmed = true;
                transaction.LastUpdated = dateTime;

            }
            // The changes are saved by one SaveChanges call after the loop rather than row by row
            // through Update.
            this.SaveChanges();
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateStockTake(UpdateStockTakeDTO entity)
        {
            // No null check, so an unknown ID or a null UserID throws when UserID.Value is read.
            var oldTran = GetFirstOrDefault(t => t.ID == entity.Transaction.ID);

            var dateTime = GalvavioDataContext.GetDateTime();
            // A recount by the same user edits the row in place. A recount by another user with a
            // different quantity soft-deletes the old row and inserts a new one for the new user.
            // A recount by another user with the same quantity only updates SageDate and
            // LastUpdated.
            if (oldTran.UserID.Value == entity.CurrentUser.ID)
            {
                //if it was the same user that scanned the item and it is updated then do not create new transaction;
                oldTran.LastUpdated = dateTime;
                oldTran.Quantity = entity.Transaction.Quantity;
                oldTran.SageDate = entity.Transaction.SageDate;
                this.Update(oldTran);
            }
            else
            {
                //mark the old one deleted.
                if (oldTran.Quantity != entity.Transaction.Quantity)
                {
                    oldTran.Deleted = true;
                    oldTran.LastUpdated = dateTime;
                    this.Update(oldTran);

                    // The replacement row is attributed to the recounting user. The Insert
                    // override resets the status flags and CreatedDate again anyway.
                    var newTran = new BSMTransaction
                    {
                        BatchReference = entity.Transaction.BatchReference,
                        UserID = entity.CurrentUser.ID,
                        TranTypeID = entity.Transaction.TranTypeID,
                        StockID = entity.Transaction.StockID,
                        StockCode = entity.Transaction.StockCode,
                        TranDate = entity.Transaction.TranDate,
                        SageDate = entity.Transaction.SageDate,
                        Quantity = entity.Transaction.Quantity,
                        RecordedStockLevel = entity.Transaction.RecordedStockLevel,
                        HasError = false,
                        Confirmed = true,
                        Posted = false,
                        Deleted = false,
                        CreatedDate = dateTime,
                        PostPending = false,
                        DespatchSalesOrder = false,
                        NewPrice = entity.Transaction.NewPrice,
                        LastUpdated = dateTime
                    };
                    this.Insert(newTran);
                }
                else
                {
                    oldTran.LastUpdated = dateTime;
                    oldTran.SageDate = entity.Transaction.SageDate;
                    this.Update(oldTran);
                }
            }

            // One final save writes any tracked changes, including the Quantity and SageDate
            // values that the Update override does not copy.
            this.SaveChanges();
            return await Task.FromResult(true);
        }

        public async Task<bool> RestoreByVwList(List<BSMTransactionVw> vw)
        {
            // Each row is reloaded and updated separately, with its own timestamp. IDs that are
            // not found are skipped.
            foreach (var tran in vw)
            {
                var transaction = GetByID(tran.ID);
                if (transaction != null)
                {
                    transaction.HasError = false;
                    transaction.ErrorText = null;
                    transaction.LastUpdated = GalvavioDataContext.GetDateTime();
                    this.Update(transaction);
                }
            }
            return await Task.FromResult(true);
        }

        public async Task<bool> RestoreByVw(BSMTransactionVw vw)
        {
            // A missing ID is ignored, and the result is true either way.
            var transaction = GetByID(vw.ID);
            if (transaction != null)
            {
                transaction.HasError = false;
                transaction.ErrorText = null;
                transaction.LastUpdated = GalvavioDataContext.GetDateTime();
                this.Update(transaction);
            }
            return await Task.FromResult(true); 
        }

        /// <summary>
        /// The same error-clearing step as RestoreByVw, but a missing ID throws.
        /// </summary>
        public void Restore(long id)
        {
            var tran = GetByID(id);
            if (tran == null)
            {
                throw new Exception("Transaction ID does not exist");
            }
            else
            {
                tran.HasError = false;
                tran.ErrorText = null;
                tran.LastUpdated = GalvavioDataContext.GetDateTime();
                this.Update(tran);
            }
        }

        public async Task<bool> RestoreByBatch(BSMTransactionVw trans)
        {            
            // Clears the errors on every row of the batch, deleted rows included, with one shared
            // timestamp and a single save after the loop.
            var transactions = this.GetAll(t => t.BatchReference == trans.BatchReference);
            var dateTime = GalvavioDataContext.GetDateTime();

            foreach (var transaction in transactions)
            {
                transaction.HasError = false;
                transaction.ErrorText = null;
                transaction.LastUpdated = dateTime;
            }
            this.SaveChanges();
            return await Task.FromResult(true);
        }
    }
}
