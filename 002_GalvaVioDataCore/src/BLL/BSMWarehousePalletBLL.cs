/*
 * Manages pallets: lookup by ID, two upsert paths, a history report and a cascading delete. The
 * report and the delete work directly on _dataContext. History reads the BSMPalletHistoryVw view
 * in two queries, split on whether DateOut is set, and the two flags choose which set to return.
 * DeletePallet stages removal of the pallet's bin activity, bin stock and content rows and of the
 * pallet itself, then commits them with one SaveChangesAsync.
 */
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{ 
    public class BSMWarehousePalletBLL : GalvavioEntityModel<BSMWarehousePallet>
    {
        private GalvavioDataContext _dataContext;

        public BSMWarehousePalletBLL() : base(new GalvavioDataContext()) 
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public List<BSMWarehousePallet> GetListAll()
        {
            return (GetAll()).ToList();
        }

        public BSMWarehousePallet GetById(long id)
        {
            return GetAll().Where(x => x.ID == id).FirstOrDefault();
        }

        public async Task<List<BSMPalletHistoryVw>> GetPalletHistory(DateTime dateFrom, DateTime dateTo, bool completed, bool outstanding)
        {
            // Completed pallets are those in on or before dateTo and out on or after dateFrom, so
            // their stay overlaps the range. Both bounds are cut to midnight by .Date. Example:
            // for the range 10th to 20th, a pallet in on the 5th and out on the 12th is included,
            // but one out on the 8th is not.
            var history_InOut = await _dataContext.BSMPalletHistoryVw
                .Where(x => x.DateIn <= dateTo.Date && x.DateOut != null && x.DateOut >= dateFrom.Date)
                .ToListAsync();

            // Outstanding pallets have no DateOut yet and came in on or before dateTo. dateFrom
            // plays no part, so a pallet in since long before the range still appears.
            var history_In = await _dataContext.BSMPalletHistoryVw
                .Where(x => x.DateIn <= dateTo.Date && x.DateOut == null)
                .ToListAsync();

            // The two sets cannot share a row, since one has DateOut set and the other does not,
            // so Union simply joins them.
            if (completed && outstanding)
                return history_InOut.Union(history_In).ToList();

            if (completed && !outstanding)
                return history_InOut.ToList();

            if (!completed && outstanding)
                return history_In.ToList();
            
            // With both flags false, the result is null rather than an empty list.
            return null;
        }

        public async Task<BSMWarehousePallet> UpdatePallet(BSMWarehousePallet entity)
        {
            // For an unknown ID the incoming entity is inserted unchanged. Otherwise all eleven
            // pallet fields are copied over.
            var pallet = GetById(entity.ID);

            if (pallet == null)
                return Insert(entity);

            pallet.ContentBarcode = entity.ContentBarcode;
            pallet.DateCreated = entity.DateCreated;
            pallet.DateIn = entity.DateIn;
            pallet.Deleted = entity.Deleted;
            pallet.DateOut = entity.DateOut;
            pallet.ExpDate = entity.ExpDate;
            pallet.LotNumber = entity.LotNumber;
            pallet.Quantity = entity.Quantity;
            pallet.StockCode = entity.StockCode;
            pallet.StockID = entity.StockID;
            pallet.UniqueID = entity.UniqueID;
            
            return base.Update(pallet);
        }


        public override BSMWarehousePallet Update(BSMWarehousePallet entity)
        {
            // Unlike UpdatePallet, a new pallet here is built from the eleven copied fields alone,
            // so the input's other properties, ID included, are not carried over.
            bool isNew = false;

            var pallet = GetById(entity.ID);
            if (pallet == null)
            {
                pallet = new BSMWarehousePallet();
                isNew = true;
            }

            pallet.UniqueID = entity.UniqueID;
            pallet.Quantity = entity.Quantity;
            pallet.StockCode = entity.StockCode;
            pallet.StockID = entity.StockID;
            pallet.LotNumber = entity.LotNumber;
            pallet.ExpDate = entity.ExpDate;
            pallet.Deleted = entity.Deleted;
            pallet.DateIn = entity.DateIn;
            pallet.DateOut = entity.DateOut;
            pallet.DateCreated = entity.DateCreated;
            pallet.ContentBarcode = entity.ContentBarcode;

            if (isNew)
                return base.Insert(pallet);

            return base.Update(pallet);
        }

        /// <summary>
        /// Delete pallet
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public async Task<bool> DeletePallet(BSMWarehousePallet entity)
        {
            
            // Only entity.ID is read. Dependent rows are gathered by pallet ID before the pallet
            // itself. Nothing is written until SaveChangesAsync, which Entity Framework runs as
            // one transaction, so a failed save leaves all rows in place.
            var existingActivities = await _dataContext.BSMWarehouseBinActivity.Where(x => x.BSMPalletID == entity.ID).ToListAsync();
            _dataContext.BSMWarehouseBinActivity.RemoveRange(existingActivities);

            var existingBinStock = await _dataContext.BSMWarehouseBinStock.Where(x => x.BSMPalletID == entity.ID).ToListAsync();
            _dataContext.BSMWarehouseBinStock.RemoveRange(existingBinStock);

            var existingPalletContents = await _dataContext.BSMWarehousePalletContent.Where(x => x.BSMWarehousePalletID == entity.ID).ToListAsync();
            _dataContext.BSMWarehousePalletContent.RemoveRange(existingPalletContents);

            var existingPallet = await _dataContext.BSMWarehousePallet.Where(x => x.ID == entity.ID).ToListAsync();
            _dataContext.BSMWarehousePallet.RemoveRange(existingPallet);

            await _dataContext.SaveChangesAsync();
            // Returns true whenever the save finishes; a failed save throws instead of returning
            // false.
            return await Task.FromResult(true);
        }
    }
}
