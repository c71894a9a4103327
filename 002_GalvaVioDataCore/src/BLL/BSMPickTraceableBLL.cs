/*
 * Reads and writes BSMPickTraceable rows, which hold the lot, serial, expiry and quantity details
 * attached to a pick, on top of the generic GalvavioEntityModel base. Lookups filter by row ID, by
 * pick ID or by pick plus sales order item ID. The pending queries first ask BSMPickBLL for a set
 * of picks and then fetch the rows that belong to those picks. Each of the three insert methods
 * clears the pick's rows through DeleteByPickId and then adds one new row per incoming item, so a
 * call replaces that pick's set rather than adding to it.
 */
using Galvavio.Common;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using CoreBase.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class BSMPickTraceableBLL : GalvavioEntityModel<BSMPickTraceable>
    {
        /// <summary>
        /// Context obtained from CreateDataContext. Only DeleteByPickIdAsync uses it; every other
        /// method goes through the base model's GetAll, Insert, Update and Remove.
        /// </summary>
        private GalvavioDataContext _dataContext;
        public BSMPickTraceableBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Matches on the row's own ID, not on BSMPickID, and yields null when no row has that ID.
        /// </summary>
        public async Task<BSMPickTraceable> GetTraceableByPickID(long id)
        {
            return await GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }
        /// <summary>
        /// Synchronous lookup used by Update and DeletePickTraceable; it returns null when the ID
        /// is absent.
        /// </summary>
        internal BSMPickTraceable GetByID(long id)
        {
            return GetAll(x => x.ID == id).FirstOrDefault();
        }
        public async Task<List<BSMPickTraceable>> GetTransacionsListByPickID(long pickId)
        {
            return await GetAll(x => x.BSMPickID == pickId).ToListAsync();
        }
        /// <summary>
        /// Both IDs must match; an empty list means no row exists for that pair.
        /// </summary>
        public async Task<List<BSMPickTraceable>> GetTracePickByIdAndSopItemId(long pickId, long sopItemId)
        {
            return await GetAll(x => x.BSMPickID == pickId && x.SOPItemID == sopItemId).ToListAsync();
        }

        public async Task<List<BSMPickTraceable>> GetPendingByPickID(long pickId)
        {
            // The helper BLL is disposed only after the awaited query finishes, because the await
            // sits inside the using block.
            using (var bll = new BSMPickBLL())
            {
                var pickList = bll.GetNotDespatchedByNotPickID(pickId);
                // Collects the IDs of the picks returned by GetNotDespatchedByNotPickID. Entity
                // Framework turns Contains on this local list into an IN filter, and an empty list
                // yields an empty result.
                var pendingPickIds = new List<long>();
                pickList.ForEach(x => { pendingPickIds.Add(x.ID); });
                return await GetAll(x => pendingPickIds.Contains(x.BSMPickID)).ToListAsync();
            }
        }
        /// <summary>
        /// Same steps as GetPendingByPickID, but driven by GetNotDespatchedByNotStockID and run
        /// synchronously.
        /// </summary>
        public  List<BSMPickTraceable> GetPendingByStockID(long stockId)
        {
            using (BSMPickBLL bll = new BSMPickBLL())
            {
                var pickList =  bll.GetNotDespatchedByNotStockID(stockId);
                var pendingPickIds = new List<long>();
                pickList.ForEach(x => { pendingPickIds.Add(x.ID); });
                return GetAll(x => pendingPickIds.Contains(x.BSMPickID)).ToList();
            }
        }

        public List<BSMPickTraceable> GetListAll()
        {
            return GetAll().ToList();
        }
        public async Task<List<BSMPickTraceable>> GetListAllByPickID(long pickId)
        {
            return await GetAll(x => x.BSMPickID == pickId).ToListAsync();
        }
        public async Task<BSMPickTraceable> SavePickTraceable(BSMPickTraceable entity)
        {
            // Insert runs synchronously before the call returns, so the task handed back has
            // already completed.
            return await Task.FromResult(Insert(entity));
        }
        public override BSMPickTraceable Insert(BSMPickTraceable entity)
        {
            return base.Insert(entity);
        }

        /// <summary>
        /// Loads the stored row by ID, copies the incoming entity's values onto it and passes it
        /// to the base update.
        /// </summary>
        public override BSMPickTraceable Update(BSMPickTraceable entity)
        {
            var getByID = GetByID(entity.ID);
            if (getByID == null)
            {
                // An ID with no stored row stops here, before any values are copied.
                throw new Exception("BSM Pick Transaction ID does not exist");
            }
            // SetValues copies each scalar property whose name matches from the incoming entity
            // onto the loaded row. The object that reaches base.Update is therefore the row
            // obtained through GetByID, not the caller's instance.
            EntityDataContext.Entry(getByID).CurrentValues.SetValues(entity);
            return base.Update(getByID);
        }

        public async Task<bool> InsertWithTraceableTransaction(TraceableInsertDTO entity)
        {
            
            // Clears the pick's existing rows first, so an empty TraceableItems list leaves the
            // pick with no rows and still returns true.
            await DeleteByPickId(entity.PickID);
       
            foreach (var item in entity.TraceableItems)
            {
                BSMPickTraceable bSMPickTraceable = new BSMPickTraceable();
                bSMPickTraceable.BSMPickID = entity.PickID;
                // Unlike the two despatch variants, this method records BSMTraceableItemID and
                // does not assign SOPItemID.
                bSMPickTraceable.BSMTraceableItemID = item.TraceableItemID;
                bSMPickTraceable.ExpiryDate = item.ExpiryDate;
                bSMPickTraceable.LotNumber = item.LotNumber;
                bSMPickTraceable.SerialNumber = item.SerialNumber;
                bSMPickTraceable.CompanyID = item.CompanyID;
                // Lot-tracked items store QuantityOut and all others store Quantity. For example,
                // an item with an empty LotNumber and Quantity 5 saves 5, while an item with a
                // LotNumber and QuantityOut 3 saves 3 whatever its Quantity is.
                if (string.IsNullOrEmpty(item.LotNumber))
                {
                    bSMPickTraceable.Quantity = item.Quantity;
                }
                else
                {
                    bSMPickTraceable.Quantity = item.QuantityOut;
                }
                this.Insert(bSMPickTraceable);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> InsertLotOnDespatch(TraceableInsertDTO entity)
        {
            await DeleteByPickId(entity.PickID);
            foreach (var item in entity.TraceableItems)
            {
                BSMPickTraceable bSMPickTraceable = new BSMPickTraceable();
                bSMPickTraceable.BSMPickID = entity.PickID;
                bSMPickTraceable.ExpiryDate = item.ExpiryDate;
                // TraceableNumber is stored as the lot number here, while InsertSerialOnDespatch
                // stores the same field as the serial number.
                bSMPickTraceable.LotNumber = item.TraceableNumber;
                bSMPickTraceable.Quantity = item.Quantity;
                bSMPickTraceable.SOPItemID = item.SOPItemID;
                bSMPickTraceable.CompanyID = item.CompanyID;
                this.Insert(bSMPickTraceable);
            }
            return await Task.FromResult(true);
        }

        public async Task<bool> InsertSerialOnDespatch(TraceableInsertDTO entity)
        {
            await DeleteByPickId(entity.PickID);
            foreach (var item in entity.TraceableItems)
            {
                BSMPickTraceable bSMPickTraceable = new BSMPickTraceable();
                bSMPickTraceable.BSMPickID = entity.PickID;
                bSMPickTraceable.ExpiryDate = item.ExpiryDate;
                bSMPickTraceable.SerialNumber = item.TraceableNumber;
                bSMPickTraceable.Quantity = item.Quantity;
                bSMPickTraceable.SOPItemID = item.SOPItemID;
                bSMPickTraceable.CompanyID = item.CompanyID;
                this.Insert(bSMPickTraceable);
            }
            return await Task.FromResult(true);
        }


        public async Task<bool> DeletePickTraceable(long id)
        {
            // An unknown ID does nothing, and the method returns true in either case.
            var entity = GetByID(id);
            if (entity != null)
            {
                this.Remove(entity);
            }
            return await Task.FromResult(true);

        }

        public async Task DeleteByPickIdAsync(long pickId)
        {
            // Loads the rows through _dataContext, then removes all matches with one RemoveRange
            // and one SaveChangesAsync. When no row matches, nothing is saved.
            var pickTraceables = await _dataContext.BSMPickTraceable.Where(p => p.BSMPickID == pickId).ToListAsync();
            if (pickTraceables?.Count > 0)
            {
                _dataContext.BSMPickTraceable.RemoveRange(pickTraceables);
                await _dataContext.SaveChangesAsync();
            }
        }

        public async Task DeleteByPickId(long pickId)
        {
            // Reuses GetListAllByPickID and removes the rows one at a time through the base
            // Remove, passing true as its second argument.
            var pickTraceables = await GetListAllByPickID(pickId);
            foreach (var pickTraceable in pickTraceables)
            {
                this.Remove(pickTraceable,true);
            }
        }
        /// <summary>
        /// Callers await the returned task, so the removals have finished when it completes.
        /// </summary>
        public async Task DeleteByPickIdAndSopItemId(long pickId, long sopItemId)
        {
            var pickTraceables = await GetListAllByPickID(pickId);
            // The SOPItemID filter runs in memory after every row of the pick has been loaded, and
            // ToList takes a fixed snapshot of the matches before removal starts.
            foreach (var pickTraceable in pickTraceables.Where(x => x.SOPItemID == sopItemId).ToList())
            {
                this.Remove(pickTraceable);
            }
        }
    }
}
