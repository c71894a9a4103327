/*
 * Reads and upserts bin activity records, each linking a stock item and pallet to a warehouse bin
 * with a quantity, dates and an activity type. All reads and writes go through the base class's
 * entity methods.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{ 
    public class BSMWarehouseBinActivityBLL : GalvavioEntityModel<BSMWarehouseBinActivity>
    {
        private GalvavioDataContext _dataContext;

        public BSMWarehouseBinActivityBLL() : base(new GalvavioDataContext()) 
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// No Deleted filter is applied, so every stored row is returned.
        /// </summary>
        public List<BSMWarehouseBinActivity> GetListAll()
        {
            return (GetAll()).ToList();
        }

        public BSMWarehouseBinActivity GetById(long id)
        {
            return GetAll().Where(x => x.ID == id).FirstOrDefault();
        }

        public async Task<BSMWarehouseBinActivity> UpdateBinActivity(BSMWarehouseBinActivity entity)
        {
            // When no record has this ID, the incoming entity is inserted unchanged. Otherwise all
            // eight business fields, CreatedDate included, are overwritten from it.
            var activity = GetById(entity.ID);

            if (activity == null)
                return base.Insert(entity);

            activity.StockCode = entity.StockCode;
            activity.StockID = entity.StockID;
            activity.BSMPalletID = entity.BSMPalletID;
            activity.BSMWarehouseBinID = entity.BSMWarehouseBinID;
            activity.Quantity = entity.Quantity;
            activity.TransactionDate = entity.TransactionDate;
            activity.CreatedDate = entity.CreatedDate;
            activity.ActivityType = entity.ActivityType;
            
            return base.Update(activity);
        }
    }
}
