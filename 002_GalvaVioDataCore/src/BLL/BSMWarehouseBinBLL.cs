/*
 * Manages warehouse bins: lists them, looks one up by ID and upserts one. It also reads a bin's
 * activity history from the BSMWarehouseBinActivityVw view through _dataContext rather than
 * through the base class.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{ 
    public class BSMWarehouseBinBLL : GalvavioEntityModel<BSMWarehouseBin>
    {

        private GalvavioDataContext _dataContext;

        public BSMWarehouseBinBLL() : base(new GalvavioDataContext()) 
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public Task<List<BSMWarehouseBin>> GetListAll()
        {
            // No Deleted filter is applied, so soft-deleted bins are included.
            return (GetAll()).ToListAsync();
        }

        public BSMWarehouseBin GetByID(long id)
        {
            return GetAll(x => x.ID == id).FirstOrDefault();
        }

        public Task<List<BSMWarehouseBinActivityVw>> GetBinHistory(long binId)
        {
            // History is filtered only by bin ID and comes back in no set order.
            return _dataContext.BSMWarehouseBinActivityVw.Where(x => x.BSMWarehouseBinID == binId).ToListAsync();
        }

        public async Task<BSMWarehouseBin> UpdateBin(BSMWarehouseBin entity)
        {
            // For an unknown ID the incoming bin is inserted as is. A known one has its eight
            // fields copied over, including location names, ScanCode and Deleted.
            var bin = GetByID(entity.ID);

            if (bin == null)
                return Insert(entity);

            bin.BinLevel = entity.BinLevel;
            bin.BSMWarehouseRackID = entity.BSMWarehouseRackID;
            bin.BinSpace = entity.BinSpace;
            bin.Deleted = entity.Deleted;
            bin.ScanCode = entity.ScanCode;
            bin.BinColumn = entity.BinColumn;
            bin.BinLocationName = entity.BinLocationName;
            bin.ColumnCode = entity.ColumnCode;
            
            return base.Update(bin);
        }
    }
}
