/*
 * Looks up a warehouse's Warehouse name by ID through a second data context. The task is returned
 * unawaited for the caller to await, and it yields null when no warehouse has that ID.
 */
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using CoreBase.Validation;

namespace Galvavio.Data.Core.BLL
{
    public class WarehouseBLL : GalvavioEntityModel<BSMWarehouse>
    {
        private GalvavioDataContext _dataContext;

        public WarehouseBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public Task<string> GetNameFromIdAsync(long warehouseId)
        {
            return _dataContext.BSMWarehouse
                .Where(w => w.ID == warehouseId)
                .Select(x=>x.Warehouse)
                .FirstOrDefaultAsync();
        }
    }
}
