/*
 * Manages the stock held in warehouse bins, keyed by pallet, bin and stock item. Lookups go by row
 * ID or by bin. There are two upsert paths: UpdateBinStock inserts the caller's own object when
 * the ID is new, while the Update override builds a fresh object from six copied fields. Delete
 * removes the row outright through the base class.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMWarehouseBinStockBLL : GalvavioEntityModel<BSMWarehouseBinStock>
    {
        private GalvavioDataContext _dataContext;

        public BSMWarehouseBinStockBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMWarehouseBinStock>> GetListAll()
        {
            return await (GetAll()).ToListAsync();
        }

        public BSMWarehouseBinStock GetById(long id)
        {
            return GetAll().Where(x => x.ID == id).FirstOrDefault();
        }

        public BSMWarehouseBinStock GetByWarehouseBinID(long id)
        {
            // Only non-deleted rows count. If several rows match one bin, which one comes back is
            // not fixed, because the query gives no order.
            return GetAll().Where(x => x.BSMWarehouseBinID == id && x.Deleted == false).FirstOrDefault();
        }

        /// <summary>
        /// The row is removed through the base class rather than having Deleted set.
        /// </summary>
        public void Delete(BSMWarehouseBinStock entity)
        {
            base.Remove(entity);
        }

        public async Task<BSMWarehouseBinStock> UpdateBinStock(BSMWarehouseBinStock entity)
        {
            // Copies the same six fields as the Update override, but for an unknown ID it inserts
            // the entity object passed in, with all its properties.
            var binStock = GetById(entity.ID);

            if (binStock == null)
                return base.Insert(entity);

            binStock.BSMPalletID = entity.BSMPalletID;
            binStock.BSMWarehouseBinID = entity.BSMWarehouseBinID;
            binStock.Quantity = entity.Quantity;
            binStock.StockCode = entity.StockCode;
            binStock.StockID = entity.StockID;
            binStock.Deleted = entity.Deleted;
            return base.Update(binStock);
        }

        public override BSMWarehouseBinStock Update(BSMWarehouseBinStock entity)
        {
            // For an unknown ID the new object gets only the six fields below. Every other
            // property of the input, ID included, keeps its default.
            bool insert = false;
            var binStock = GetById(entity.ID);

            if (binStock == null)
            {
                insert = true;
                binStock = new BSMWarehouseBinStock();
            }

            binStock.BSMPalletID = entity.BSMPalletID;
            binStock.BSMWarehouseBinID = entity.BSMWarehouseBinID;
            binStock.Quantity = entity.Quantity;
            binStock.StockCode = entity.StockCode;
            binStock.StockID = entity.StockID;
            binStock.Deleted = entity.Deleted;

            if (insert)
                return base.Insert(binStock);

            return base.Update(binStock);
        }
    }
}
