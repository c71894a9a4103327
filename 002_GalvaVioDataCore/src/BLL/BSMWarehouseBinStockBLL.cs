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

        /// <summary>
        /// Skips soft-deleted rows. When several live rows share a bin, the first one the database
        /// returns wins, since no order is given.
        /// </summary>
        public BSMWarehouseBinStock GetByWarehouseBinID(long id)
        {
            return GetAll().Where(x => x.BSMWarehouseBinID == id && x.Deleted == false).FirstOrDefault();
        }

        public void Delete(BSMWarehouseBinStock entity)
        {
            base.Remove(entity);
        }

        /// <summary>
        /// Upsert that inserts the caller's object as it is when no row has entity.ID.
        /// </summary>
        public async Task<BSMWarehouseBinStock> UpdateBinStock(BSMWarehouseBinStock entity)
        {
            var prod = GetById(entity.ID);

            if (prod == null)
                return base.Insert(entity);

            prod.BSMPalletID = entity.BSMPalletID;
            prod.BSMWarehouseBinID = entity.BSMWarehouseBinID;
            prod.Quantity = entity.Quantity;
            prod.StockCode = entity.StockCode;
            prod.StockID = entity.StockID;
            prod.Deleted = entity.Deleted;
            return base.Update(prod);
        }

        /// <summary>
        /// Unlike UpdateBinStock, a miss inserts a fresh object holding only the six copied fields.
        /// entity.ID and any other properties are not carried into the new row.
        /// </summary>
        public override BSMWarehouseBinStock Update(BSMWarehouseBinStock entity)
        {
            bool insert = false;
            var prod = GetById(entity.ID);

            if (prod == null)
            {
                insert = true; ;
                prod = new BSMWarehouseBinStock();
            }

            prod.BSMPalletID = entity.BSMPalletID;
            prod.BSMWarehouseBinID = entity.BSMWarehouseBinID;
            prod.Quantity = entity.Quantity;
            prod.StockCode = entity.StockCode;
            prod.StockID = entity.StockID;
            prod.Deleted = entity.Deleted;

            if (insert)
                return base.Insert(prod);

            return base.Update(prod);
        }
    }
}
