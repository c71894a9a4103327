/*
 * Reads the BSMSaleOrdersForDespatchVw view through the base GetAll. It can return all rows, rows
 * that still have lines to pick, or rows whose order numbers appear among the not-despatched picks
 * reported by BSMPickBLL.
 */
using Galvavio.Data.Core.DAL;
using CoreBase.Data;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class BSMSaleOrdersForDespatchVwBLL : GalvavioEntityModel<BSMSaleOrdersForDespatchVw>
    {
        public BSMSaleOrdersForDespatchVwBLL() : base(new GalvavioDataContext()) { }

        public async Task<List<BSMSaleOrdersForDespatchVw>> GetListAll()
        {
            return await GetAll().ToListAsync();
        }

        public async Task<List<BSMSaleOrdersForDespatchVw>> GetPickableListAll()
        {
            // Orders whose LinesToPick is zero or below are excluded.
            return await GetAll(x => x.LinesToPick > 0).ToListAsync();
        }

        public async Task<List<BSMSaleOrdersForDespatchVw>> GetPickedListAll()
        {
            using (var bll = new BSMPickBLL())
            {
                var notDespatched = bll.GetVwNotDespatchedList();
                // Builds a list of distinct order numbers. For example, not-despatched rows for
                // orders 101, 101 and 205 give [101, 205], which then becomes an IN filter on
                // OrderNumber; an empty list returns no orders.
                var pickedOrderNumbers = new List<int>();
                foreach (var item in notDespatched)
                {
                    if (!pickedOrderNumbers.Contains(item.OrderNumber))
                    {
                        pickedOrderNumbers.Add(item.OrderNumber);
                    }
                }
                return await GetAll(x => pickedOrderNumbers.Contains(x.OrderNumber)).ToListAsync();
            }
        }

        internal BSMSaleOrdersForDespatchVw GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }
    }
}
