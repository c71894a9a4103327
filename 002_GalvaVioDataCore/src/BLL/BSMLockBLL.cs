/*
 * Reads and writes sales-order locks through its own data context rather than the inherited
 * helpers. Locks are listed from the view, filtered to the sales-order lock type. LockSalesOrder
 * adds one row to the lock table, and both unlock methods remove every lock row for an order
 * number.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;
using CoreBase.Validation;

namespace Galvavio.Data.Core.BLL
{
    public class BSMLockBLL : GalvavioVwEntityModel<BSMLock, BSMLockVw>
    {
        private GalvavioDataContext _dataContext;
        public BSMLockBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMLockVw>> GetListAll()
        {
            // This read runs synchronously with ToList, and it returns only rows of the
            // sales-order lock type.
            return _dataContext.BSMLockVw.Where(x => x.LockTypeID == (int)DAL.Enums.LockTypeEnum.LockTypes.Sales_Order).ToList();
        }

        public async Task<BSMLock> LockSalesOrder(BSMLock soLock)
        {
            // CreatedDate is stamped from GetDateTimeAsync and overwrites any value on the
            // argument. Null is returned when SaveChangesAsync reports no rows written.
            soLock.CreatedDate = await GetDateTimeAsync();
            var inserted = _dataContext.BSMLock.Add(soLock);
            return await _dataContext.SaveChangesAsync() > 0 ? inserted : null;
        }

        public async Task UnlockSalesOrder(long orderNumber)
        {
            var locks = await _dataContext.BSMLock.Where(l => l.OrderNumber == orderNumber).ToListAsync();
            // When the order has no locks there is nothing to remove, so SaveChangesAsync is
            // skipped.
            if (locks.Count <= 0) return;

            _dataContext.BSMLock.RemoveRange(locks);
            await _dataContext.SaveChangesAsync();
        }

        public async Task DeleteSalesOrderLockAsync(BSMLockVw lockedOrder)
        {
            // This works the same as UnlockSalesOrder but is keyed by the view row's OrderNumber.
            // Every lock row for that order is removed, not only the one passed in.
            var locks = await _dataContext.BSMLock.Where(l => l.OrderNumber == lockedOrder.OrderNumber).ToListAsync();
            if (locks.Count <= 0) return;

            _dataContext.BSMLock.RemoveRange(locks);
            await _dataContext.SaveChangesAsync();
        }
    }
}
