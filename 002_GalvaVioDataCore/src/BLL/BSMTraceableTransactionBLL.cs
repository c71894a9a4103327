/*
 * Reads and writes traceable-transaction rows, keyed by their own ID and by the BSMTransactionID
 * and BSMTraceableItemID they link. It reads the matching BSMTraceableTransactionVw view through
 * GetVwAll. GetPostPendingTraceableItemsWithStockOutTransactionsAsync combines transaction IDs
 * obtained from BSMTransactionBLL and BSMTraceableItemBLL to select the rows tied to them. Update
 * loads the stored row by ID and overwrites its values from the argument before the base Update
 * runs.
 */
using AutoMapper;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using CoreBase.Data.EF;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    ///     A data model for the BSMTraceableTransaction class, with its BSMTraceableTransactionVw view.
    /// </summary>
    public class BSMTraceableTransactionBLL : GalvavioVwEntityModel<BSMTraceableTransaction, BSMTraceableTransactionVw>
    {
        private GalvavioDataContext _dataContext;

        public BSMTraceableTransactionBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        public BSMTraceableTransaction GetByID(long id)
        {
            // Synchronous lookup used by Update; null when no row has this ID.
            return GetFirstOrDefault(x => x.ID == id);
        }

        public async Task<BSMTraceableTransaction> GetByTransactionIDAndTraceableItemID(long transactionId, long traceableItemId)
        {
            // Returns the first row linking this transaction to this traceable item, or null.
            return await GetAll(x => x.BSMTransactionID == transactionId && x.BSMTraceableItemID == traceableItemId).FirstOrDefaultAsync();
        }

        public async Task<List<BSMTraceableTransaction>> GetByTransactionID(long transactionId)
        {
            return await GetAll(x => x.BSMTransactionID == transactionId).ToListAsync();
        }
        public List<BSMTraceableTransaction> GetListAll()
        {
            return this.GetAll().ToList();
        }

        public async Task<List<BSMTraceableTransactionVw>> GetVwListAllFromDate(string fromDate)
        {
            // After trimming surrounding whitespace, the argument must be exactly eight digits:
            // four for the year, two for the month, two for the day. Any other shape throws
            // FormatException, and a null argument throws when Trim is called. The parsed value is
            // midnight, so the >= filter keeps every view row from that day onwards.
            DateTime selectedDate = DateTime.ParseExact(fromDate.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);

            return await GetVwAll()
                        .Where(x => x.TranDate >= selectedDate)
                        .ToListAsync();
        }

        public async Task<List<BSMTraceableTransactionVw>> GetVwListAll()
        {
            return await GetVwAll().ToListAsync();
        }
        public Task<List<BSMTraceableTransaction>> GetListAllByTransactionID(long transactionId)
        {
            // Same query as GetByTransactionID; the task is returned directly instead of awaited.
            return GetAll(x => x.BSMTransactionID == transactionId).ToListAsync();
        }

        public async Task<List<BSMTraceableTransaction>> GetPostPendingTraceableItemsWithStockOutTransactionsAsync()
        {
            using (var bll = new BSMTransactionBLL())
            {
                var traceAllocations = await new BSMTraceableItemBLL().GetAllTraceableAllocations();
                var stockOuts = await bll.GetAllStockOutConfirmedPostPending();
                var transactionIds = new List<long>();
                // IDs from both sources go into one list. Duplicates do no harm because the list
                // is only used for Contains, and an empty list selects no rows.
                stockOuts.ForEach(x => transactionIds.Add(x.ID));
                traceAllocations.ForEach(x => transactionIds.Add(x.BSMTransactionID));
                // Selects this class's rows whose BSMTransactionID is in the combined list; this
                // last query runs synchronously with ToList.
                return GetAll(x => transactionIds.Contains(x.BSMTransactionID)).ToList();
            }
        }

        public async Task<BSMTraceableTransaction> InsertTransaction(BSMTraceableTransaction entity)
        {
            // There is no await here, so the insert runs synchronously and the task is returned
            // already finished.
            return Insert(entity);
        }
        public override BSMTraceableTransaction Insert(BSMTraceableTransaction entity)
        {
            return base.Insert(entity);
        }

        public override BSMTraceableTransaction Update(BSMTraceableTransaction entity)
        {
            // Copies the argument's values onto the stored row, then saves it.
            var dbEntity = GetByID(entity.ID);
            if (dbEntity != null)
            {
                // SetValues copies every scalar property of the argument onto the tracked row. The
                // argument must therefore carry complete values, not just the changed ones, or the
                // unset properties overwrite the stored ones.
                EntityDataContext.Entry(dbEntity).CurrentValues.SetValues(entity);
                return base.Update(dbEntity);
            }

            // When no stored row has this ID, nothing is saved and null is returned.
            return null;
        }

        public async Task<bool> DeleteTraceableTransaction(BSMTraceableTransaction entity)
        {
            // A null argument is skipped. True is returned in every case, so the result does not
            // show whether anything was removed.
            if (entity != null)
            {
                Remove(entity);
            }

            return true;
        }
    }
}
