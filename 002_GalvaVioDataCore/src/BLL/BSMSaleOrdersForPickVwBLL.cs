/*
 * Reads the BSMSaleOrdersForPickVw view with the same three filters as the despatch-view reader.
 * GetListAll and GetPickableListAll query a second context from CreateDataContext directly, while
 * GetPickedListAll and GetById go through the base GetAll.
 */
using Galvavio.Data.Core.DAL;
using CoreBase.Data;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class BSMSaleOrdersForPickVwBLL : GalvavioEntityModel<BSMSaleOrdersForPickVw>
    {
        GalvavioDataContext _dataContext;

        public BSMSaleOrdersForPickVwBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMSaleOrdersForPickVw>> GetListAll()
        {
            return await _dataContext.BSMSaleOrdersForPickVw.ToListAsync();
        }

        public async Task<List<BSMSaleOrdersForPickVw>> GetPickableListAll()
        {
            // Only orders with LinesToPick above zero are returned.
            return await _dataContext.BSMSaleOrdersForPickVw.Where(x => x.LinesToPick > 0 ).ToListAsync();
        }

        public async Task<List<BSMSaleOrdersForPickVw>> GetPickedListAll()
        {
            using (var bll = new BSMPickBLL())
            {
                var notDespatched = bll.GetVwNotDespatchedList();
                // An order counts as picked when its order number occurs among BSMPickBLL's
                // not-despatched view rows. Duplicates are dropped before the IN filter, and when
                // there are no such rows the result is empty.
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

        internal BSMSaleOrdersForPickVw GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }
    }
}
