/*
 * Reads outstanding purchase orders from a view through the inherited GetAll helper, either as a
 * full list or as one row by order ID.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMOutstandingPOBLL : GalvavioEntityModel<BSMOutstandingPOsVw>
    {
        public BSMOutstandingPOBLL() : base(new GalvavioDataContext())
        {
        }

        public async Task<List<BSMOutstandingPOsVw>> GetListAll()
        {
            return await GetAll().ToListAsync();
        }

        public async Task<BSMOutstandingPOsVw> GetPurchaseOrderGoodsInReport(long id)
        {
            // Returns the first row for the POPOrderID, or null when the order has no outstanding
            // row.
            return await GetAll(x => x.POPOrderID == id).FirstOrDefaultAsync();
        }
    }
}
