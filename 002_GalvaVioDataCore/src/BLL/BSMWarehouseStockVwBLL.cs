/*
 * Gives read-only access to the BSMWarehouseStockVw view: GetListAll loads every row through the
 * base class's GetAll, with no filter or order.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{ 
    public class BSMWarehouseStockVwBLL : GalvavioEntityModel<BSMWarehouseStockVw>
    {
        private GalvavioDataContext _dataContext;

        public BSMWarehouseStockVwBLL() : base(new GalvavioDataContext()) 
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMWarehouseStockVw>> GetListAll()
        {
            return await (GetAll()).ToListAsync();
        }
    }
}
