/*
 * Reads barcode rows, mostly leaving out those flagged Deleted, checks whether a scanned text is
 * still free to become a new code, resolves a scanned text to a stock item and saves a barcode by
 * inserting or updating it. Most queries run on _dataContext, while GetListAll, GetByStockId and
 * GetById use the base class helpers and the context handed to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.DAL.Entites;

using System.Data.Entity;
using AutoMapper;
using System.Data.SqlClient;
using Galvavio.Common.Enums;

namespace Galvavio.Data.Core.BLL
{
    public class BarcodeBLL : GalvavioEntityModel<Barcode>
    {
        private GalvavioDataContext _dataContext;

        public BarcodeBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        public async Task<List<Barcode>> GetListByStockId(long stockID)
        {
            // An empty list, not null, comes back when the stock item has no undeleted barcodes.
            return await _dataContext.Barcode.Where(x => x.StockID == stockID && !x.Deleted).ToListAsync();
        }

        public async Task<bool> StockHasBarcode(long stockId)
        {
            return await _dataContext.Barcode.FirstOrDefaultAsync(b => b.StockID == stockId && !b.Deleted) != null;
        }
        /// <summary>
        /// Unlike the other lookups, this one also returns a row flagged Deleted; null when the ID
        /// is absent.
        /// </summary>
        public async Task<DAL.Barcode> GetByBarcodeId(long barcodeID)
        {
            return await _dataContext.Barcode.Where(x => x.ID == barcodeID).FirstOrDefaultAsync();
        }

        /// <summary>
        /// True only when the text matches no stock code or location in Stock, deleted rows
        /// included, and no confirmed, unposted, undeleted, error-free BSMTransaction has it as
        /// NewLocation. E.g. a text stored as some item's Location gives false.
        /// </summary>
        public async Task<bool> IsBarcodeValid(string barcode)
        {
            var stockTable = _dataContext.Stock;
            var bsmTransactionTable = _dataContext.BSMTransaction;

            //Check the stockTable
            if (await stockTable.FirstOrDefaultAsync(s => s.StockCode == barcode || s.Location == barcode) == null)
            {
                if (await bsmTransactionTable.FirstOrDefaultAsync(t => t.HasError == false && t.Confirmed && !t.Posted && !t.Deleted && t.NewLocation == barcode) == null)
                {
                    return await Task.FromResult(true);
                }
            }
            return await Task.FromResult(false);
        }

        public async Task<bool> DoesBarcodeAlreadyExist(string barcode)
        {
            // Only the Barcode1 column counts, and rows flagged Deleted are ignored, so a deleted
            // code can be used again.
            return await _dataContext.Barcode.Where(b => b.Barcode1 == barcode && !b.Deleted).FirstOrDefaultAsync() != null;
        }

        public async Task<DAL.Barcode> GetByBarcode(string barcode)
        {
            // If several undeleted rows share the text, whichever the database returns first is
            // used.
            return await _dataContext.Barcode.Where(x => x.Barcode1 == barcode && !x.Deleted).FirstOrDefaultAsync();
        }

        public async Task<List<DAL.Barcode>> GetListAll()
        {
            return await GetAll(x => x.Deleted == false).ToListAsync();
        }

        /// <summary>
        /// The stock item a scanned text names: through an undeleted barcode row first, then by
        /// stock code, then by location (a bin code scan, which the caller stops with AbortScan);
        /// null when none matches.
        /// </summary>
        public async Task<Stock> GetFullSearchAsync(string searchText)
        {
            var barcode = await GetByBarcode(searchText);
            if (barcode != null)
            {
                // The stock row reached through a barcode is not checked for Deleted, unlike the
                // stock code and location lookups below.
                return await _dataContext.Stock.FirstOrDefaultAsync(s => s.ID == barcode.StockID);
            }
            // Stock code wins over location: the location query runs only when no undeleted item
            // has that stock code.
            return await _dataContext.Stock.FirstOrDefaultAsync(s => s.StockCode == searchText && !s.Deleted)
                ?? await _dataContext.Stock.FirstOrDefaultAsync(s => s.Location == searchText && !s.Deleted);
        }

        public async Task<List<DAL.Barcode>> GetByStockId(long stockId)
        {
            return await GetAll(x => x.StockID == stockId && x.Deleted == false).ToListAsync();
        }

        private Barcode GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Inserts when no row has the entity's ID, otherwise copies the editable fields onto the
        /// loaded row; returns the saved row, or null for a null entity or when SaveChangesAsync
        /// reports no rows written.
        /// </summary>
        public async Task<Barcode> UpdateBarcode(Barcode entity)
        {
            bool insert = false;

            if (entity != null)
            {
                //Load existing by key
                var selected = await _dataContext.Barcode.Where(x => x.ID == entity.ID).FirstOrDefaultAsync();

                if (selected == null)
                {
                    insert = true;

                    // The caller's own object is added, so after saving it is the one returned.
                    selected = entity;
                }
                else
                {
                    //Update the properties that have been modified
                    selected.Barcode1 = entity.Barcode1;
                    selected.Deleted = entity.Deleted;
                    selected.IsGTINBarcode = entity.IsGTINBarcode;
                    selected.IsSageBarcode = entity.IsSageBarcode;
                    selected.Multiplier = entity.Multiplier;
                    selected.StockCode = entity.StockCode;
                    selected.StockID = entity.StockID;
                    selected.ID = entity.ID;

                }

                if (insert)
                {
                    _dataContext.Barcode.Add(selected);
                }

                if ((await _dataContext.SaveChangesAsync()) > 0)
                {
                    return selected;
                }
            }

            return null;
        }

    }
}
