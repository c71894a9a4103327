/*
 * Reads and writes stock movement lines and their traceable lot, serial and expiry rows for a
 * batch reference, all through one data context held by the instance. Inserts and upserts map DTOs
 * to entities with AutoMapper and report success by whether SaveChangesAsync wrote any entries.
 * Some removals set the Deleted flag on movement lines, others remove the rows outright, and
 * traceable rows tied to a line are always removed physically. Most methods catch every exception
 * and return null, 0 or false instead, but the deleting and counting methods near the end let
 * exceptions reach the caller.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    /// Repository for movement lines; the queries and saves below all go through _dataContext, not
    /// through the context passed to the base class.
    /// </summary>
    public class TransactionBLL : GalvavioEntityModel<BSMTransaction>
    {
        /// <summary>
        /// Shared by every method, so entities loaded or added in one call stay tracked for later
        /// calls on the same instance.
        /// </summary>
        GalvavioDataContext _dataContext;

        /// <summary>
        /// The base class is given its own context built here, while _dataContext comes separately
        /// from CreateDataContext.
        /// </summary>
        public TransactionBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<BS50TransactionDTO> InsertTransaction(BS50TransactionDTO trans)
        {
            try
            {
                BSMTransaction transaction = new BSMTransaction();
                if (trans != null)
                {
                    // The creation time is stamped on the DTO before mapping, so both the saved
                    // entity and the returned DTO carry it.
                    trans.CreatedDate = System.DateTime.Now;
                    transaction = _dataContext.BSMTransaction.Add(Mapper.Map<BSMTransaction>(trans));
                }

                var result = await _dataContext.SaveChangesAsync();
                // The key generated by the store is copied back so the caller's DTO holds the new
                // ID.
                trans.ID = transaction.ID;

                // A save that wrote nothing is reported as null, the same as a caught exception.
                return result > 0 ? trans : null;
            }
            catch (System.Exception) { return null; }
        }

        public async Task<BS50TransactionDTO> UpsertAsync(BS50TransactionDTO trans)
        {
            try
            {
                BSMTransaction transaction = new BSMTransaction();

                // A line is matched on batch, stock, sales item and purchase item together;
                // deleted lines never match, so a deleted line leads to a fresh insert.
                var existingTransaction = await (from o in _dataContext.BSMTransaction
                                                 where o.BatchReference == trans.BatchReference
                                                 && o.StockID == trans.StockID
                                                 && o.SalesOrderItemID == trans.SalesOrderItemID
                                                 && o.PurchaseOrderItemID == trans.PurchaseOrderItemID
                                                 && !o.Deleted
                                                 select o).FirstOrDefaultAsync();

                if (existingTransaction != null)
                {
                    // Only the quantity is updated on a match; other fields of the DTO are
                    // ignored.
                    existingTransaction.Quantity = trans.Quantity;
                    transaction = existingTransaction;
                }
                else
                {
                    trans.CreatedDate = System.DateTime.Now;
                    transaction = _dataContext.BSMTransaction.Add(Mapper.Map<BSMTransaction>(trans));
                }

                var result = await _dataContext.SaveChangesAsync();
                trans.ID = transaction.ID;

                // If the matched line already holds the same quantity, nothing is written, the
                // result is 0 and null is returned even though the line exists.
                return result > 0 ? trans : null;
            }
            catch (System.Exception) { return null; }
        }

        public async Task<int> UpdateBatchAsync(string batchReference, bool confirmed)
        {
            try
            {
                // Every line of the batch is changed, including lines flagged as deleted.
                var transactions = await _dataContext.BSMTransaction.Where(o => o.BatchReference == batchReference).ToListAsync();

                foreach (var trans in transactions)
                {
                    trans.Confirmed = confirmed;
                }

                // Returns the number of entries written, so a batch already in the requested state
                // returns 0.
                return await _dataContext.SaveChangesAsync();
            }
            catch (System.Exception) { return 0; }
        }

        public async Task<int> ClearSOOrderItemTransactionsAsync(long lineItemID, string batchReference)
        {
            try
            {
                // Matches on the sales order item; the rows are removed, not flagged as deleted.
                var trans = await _dataContext.BSMTransaction.Where(x => x.BatchReference == batchReference
                                                                        && x.SalesOrderItemID == lineItemID).ToListAsync();

                _dataContext.BSMTransaction.RemoveRange(trans);

                return await _dataContext.SaveChangesAsync();
            }
            catch (System.Exception) { return 0; }
        }

        public async Task<int> ClearPOOrderItemTransactionsAsync(long lineItemID, string batchReference)
        {
            try
            {
                // Same as the sales variant but keyed on the purchase order item.
                var trans = await _dataContext.BSMTransaction.Where(x => x.BatchReference == batchReference
                                                                        && x.PurchaseOrderItemID == lineItemID).ToListAsync();

                _dataContext.BSMTransaction.RemoveRange(trans);

                return await _dataContext.SaveChangesAsync();
            }
            catch (System.Exception) { return 0; }
        }

        public async Task<int> ClearTransactionsAsync(long stockId, string batchReference)
        {
            try
            {
                // The Deleted flag is not filtered, so lines already flagged are loaded and their
                // traceable rows cleared as well.
                var transactions = await _dataContext.BSMTransaction.Where(x => x.BatchReference == batchReference && x.StockID == stockId).ToListAsync();

                foreach (var t in transactions)
                {
                    // One query per line; the removals are only queued here and written by the
                    // single save below.
                    var tfts = await _dataContext.BSMTraceableTransaction.
                            Where(x => x.BSMTransactionID == t.ID).ToListAsync();

                    if (tfts != null)
                    {
                        _dataContext.BSMTraceableTransaction.RemoveRange(tfts);
                    }
                }

                // Lines are flagged as deleted rather than removed, while their traceable rows are
                // removed outright.
                foreach (var trans in transactions)
                {
                    trans.Deleted = true;
                }

                // The count covers removed traceable rows plus flagged lines; two lines with three
                // traceable rows each give 8 when both lines change.
                return await _dataContext.SaveChangesAsync();
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        public async Task<BSMTransaction> GetTransactionAsync(long stockId, string batchReference)
        {
            try
            {
                // Returns the first line for this stock and batch in store order, deleted or not,
                // or null when none exists.
                var trans = await _dataContext.BSMTransaction.
                            Where(x => x.BatchReference == batchReference && x.StockID == stockId).FirstOrDefaultAsync();

                return trans;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public async Task<decimal?> GetPendingStockQuantityByBatchReference(string batchReference, int orderNumber, string stockCode, short itemNumber)
        {
            try
            {
                // Sums confirmed, undeleted, error-free lines of this batch, order, stock code and
                // item number. A line counts only while its batch has a despatch row for the
                // order that is undeleted, error-free and not yet despatched. Any exception
                // returns null.
                var count = await (from tr in _dataContext.BSMTransaction
                                   where tr.BatchReference == batchReference
                                   && tr.StockCode == stockCode
                                   && tr.ItemNumber == itemNumber
                                   && tr.SalesOrderNumber == orderNumber && tr.Deleted == false && tr.HasError == false && tr.Confirmed == true

                                   join des in _dataContext.BSMDespatchedSOPOrder.Where(x => x.OrderNumber == orderNumber && x.Deleted == false && x.Despatched == false && x.HasError == false)
                                   on tr.BatchReference equals des.BatchReference
                                   select tr.Quantity).SumAsync();

                return count;
            }
            catch (System.Exception) { return null; }
        }

        /// <summary>
        /// Picks the traceable row by the first identifier the line carries, in the order lot,
        /// serial, expiry, then any row of the transaction; a line with both lot and serial is
        /// searched by lot only.
        /// </summary>
        public async Task<long> GetTraceableIdByTransactionId(long tranId, TraceableLineDTO line)
        {
            try
            {
                if (line.LotNumber != null)
                {
                    var tfts = await _dataContext.BSMTraceableTransaction.FirstOrDefaultAsync(x => x.BSMTransactionID == tranId && x.LotNumber == line.LotNumber);
                    // When no row matches, reading ID from null throws, and the catch turns that
                    // into 0.
                    return tfts.ID;
                }
                else if (line.SerialNumber != null)
                {
                    var tfts = await _dataContext.BSMTraceableTransaction.FirstOrDefaultAsync(x => x.BSMTransactionID == tranId && x.SerialNumber == line.SerialNumber);
                    return tfts.ID;
                }
                else if (line.ExpiryDate.HasValue)
                {
                    var tfts = await _dataContext.BSMTraceableTransaction.FirstOrDefaultAsync(x => x.BSMTransactionID == tranId && x.ExpiryDate == line.ExpiryDate);
                    return tfts.ID;
                }
                else
                {
                    // With no identifier set, the first traceable row of the transaction is taken.
                    var tfts = await _dataContext.BSMTraceableTransaction.FirstOrDefaultAsync(x => x.BSMTransactionID == tranId);
                    return tfts.ID;
                }
            }
            catch (System.Exception) { return 0; }
        }

        public async Task<TraceableTransactionDTO> UpsertTraceableAsync(TraceableTransactionDTO trans)
        {
            try
            {
                // Every row with this transaction and traceable item gets the new quantity, so
                // duplicates stay in step.
                var tfts = await _dataContext.BSMTraceableTransaction.Where(o => o.BSMTransactionID == trans.BSMTransactionID && o.BSMTraceableItemID == trans.BSMTraceableItemID).ToListAsync();

                foreach (var ai in tfts)
                {
                    ai.Quantity = trans.Quantity;
                }

                // A new row is added only when no match exists.
                if (tfts.Count == 0)
                {
                    _dataContext.BSMTraceableTransaction.Add(Mapper.Map<BSMTraceableTransaction>(trans));
                }

                var result = await _dataContext.SaveChangesAsync();

                // As in UpsertAsync, an unchanged quantity writes nothing and returns null.
                return result > 0 ? trans : null;

            }
            catch (System.Exception) { return null; }
        }

        public async Task<TraceableTransactionDTO> InsertTraceableAsync(TraceableTransactionDTO trans)
        {
            try
            {
                // A default DateTime is treated as no expiry and stored as null.
                if (trans.ExpiryDate == System.DateTime.MinValue)
                {
                    trans.ExpiryDate = null;
                }

                if (trans != null)
                {
                    _dataContext.BSMTraceableTransaction.Add(Mapper.Map<BSMTraceableTransaction>(trans));
                }

                var result = await _dataContext.SaveChangesAsync();

                return result > 0 ? trans : null;

            }
            catch (System.Exception) { return null; }
        }


        /// <summary>
        /// Returns an unexecuted query ordered by line ID so the caller can page it; unlike
        /// GetBatchActivityAsync it keeps lines flagged as deleted.
        /// </summary>
        public IQueryable<TransactionActivityDTO> GetBatchActivityPagedAsync(string batchReference)
        {

            return (from t in _dataContext.BSMTransaction
                   join s in _dataContext.Stock on t.StockID equals s.ID
                   where (t.BatchReference == batchReference)
                   orderby t.ID
                   select new TransactionActivityDTO { ID = t.ID, Code = s.StockCode, Name = s.Description, Quantity = t.Quantity }).ProjectTo<TransactionActivityDTO>(Mapper.ConfigurationProvider);
        }
        /// <summary>
        /// Runs the join at once and returns undeleted lines with their stock code and description,
        /// in no set order.
        /// </summary>
        public Task<List<TransactionActivityDTO>> GetBatchActivityAsync(string batchReference)
        {
            return (from t in _dataContext.BSMTransaction
                   join s in _dataContext.Stock on t.StockID equals s.ID
                   where ((t.BatchReference == batchReference && !t.Deleted))
                   select new TransactionActivityDTO { ID = t.ID, Code = s.StockCode, Name = s.Description, Quantity = t.Quantity }).ToListAsync();
        }

        /// <summary>
        /// Flags the line with this ID as deleted and removes its traceable rows; there is no
        /// catch, so failures reach the caller.
        /// </summary>
        public async Task<int> DeleteBatchByIDAsync(long id)
        {
            var bsmt = await _dataContext.BSMTransaction.
                        Where(t => t.ID == id).ToListAsync();

            foreach (BSMTransaction bs in bsmt)
            {
                bs.Deleted = true;
                var tfts = await _dataContext.BSMTraceableTransaction.
                                        Where(x => x.BSMTransactionID == id).ToListAsync();
                if (tfts != null)
                {
                    _dataContext.BSMTraceableTransaction.RemoveRange(tfts);
                }
            }

            return await _dataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Flags every line of the batch as deleted and leaves traceable rows in place; returns the
        /// number of entries written.
        /// </summary>
        public async Task<int> DeleteBatchByBatchRefAsync(string batchref)
        {
            var bsmt = await _dataContext.BSMTransaction.
                        Where(t => t.BatchReference == batchref).ToListAsync();


            foreach (BSMTransaction bs in bsmt)
                bs.Deleted = true;

            return await _dataContext.SaveChangesAsync();
        }

        /// <summary>
        /// Counts undeleted lines not yet confirmed; IDs are fetched and counted in memory.
        /// </summary>
        public async Task<int> GetNumberOfLinesByBatchAsync(string batchReference)
        {
            var trans = await _dataContext.BSMTransaction.Where(t => t.BatchReference == batchReference &&
                                                                     t.Deleted == false &&
                                                                     t.Confirmed == false).
                                                            Select(t => t.ID).ToListAsync();


            return trans.Count;
        }

        /// <summary>
        /// Removes lines of this batch and stock code outright, whatever their Deleted flag, and
        /// returns true when at least one entry was written.
        /// </summary>
        public async Task<bool> DeleteBaseLinkedTransactions(string batchRef, string stockCode)
        {
            var baseIds = await _dataContext.BSMTransaction.Where(x => x.BatchReference == batchRef &&
                                                                       x.StockCode == stockCode).Select(x => x.ID).ToListAsync();


            // The IDs from the first query become a Contains filter, so the second query loads
            // exactly those lines as tracked entities for removal.
            var trans = await _dataContext.BSMTransaction.Where(x => baseIds.Contains(x.ID)).ToListAsync();
            _dataContext.BSMTransaction.RemoveRange(trans);

            return (await _dataContext.SaveChangesAsync() > 0);
        }
    }
}
