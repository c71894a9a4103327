/*
 * Manages warehouse racks: lists them, looks one up by ID and upserts one. It also checks, by
 * querying _dataContext directly, whether a location code is already in use within a warehouse.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{ 
    public class BSMWarehouseRackBLL : GalvavioEntityModel<BSMWarehouseRack>
    {
        private GalvavioDataContext _dataContext;

        public BSMWarehouseRackBLL() : base(new GalvavioDataContext()) 
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMWarehouseRack>> GetListAll()
        {
            return await (GetAll()).ToListAsync();
        }

        public BSMWarehouseRack GetByID(long id)
        {
            return GetAll().Where(x => x.ID == id).FirstOrDefault();
        }

        public async Task<bool> CheckBSMLocationCode(string code, long warehouseID)
        {
            // The match ignores case by upper-casing both sides and considers only non-deleted
            // racks of the given warehouse. For example, "a1" matches a live rack coded "A1"
            // there, but not one in another warehouse or one marked deleted.
            var rack =
                await _dataContext.BSMWarehouseRack.Where(
                        x => x.Deleted == false && x.BSMWarehouseID == warehouseID && x.Code.ToUpper() == code.ToUpper())
                    .FirstOrDefaultAsync();
            return rack != null ;
        }

        public async Task<BSMWarehouseRack> UpdateRack(BSMWarehouseRack entity)
        {
            // For an unknown ID the incoming rack is inserted as is. Otherwise the warehouse ID,
            // code, size fields and Deleted are copied over.
            var rack = GetByID(entity.ID);

            if (rack == null)
                return Insert(entity);

            rack.BSMWarehouseID = entity.BSMWarehouseID;
            rack.Code = entity.Code;
            rack.Spaces = entity.Spaces;
            rack.Deleted = entity.Deleted;
            rack.Levels = entity.Levels;
            rack.Columns = entity.Columns;
            
            return base.Update(rack);
        }
    }
}
