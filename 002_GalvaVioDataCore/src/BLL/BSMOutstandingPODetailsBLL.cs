/*
 * Reads outstanding purchase order lines from a view. It returns either all lines synchronously,
 * or the lines of one order that still have a quantity outstanding.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMOutstandingPODetailsBLL : GalvavioEntityModel<BSMOutstandingPODetailsVw>
    {
        public BSMOutstandingPODetailsBLL() : base(new GalvavioDataContext())
        {
        }
        public List<BSMOutstandingPODetailsVw> GetListAll()
        {
            return GetAll().ToList();
        }

        public async Task<List<BSMOutstandingPODetailsVw>> GetOutstandingPOPItemsByOrder(long id)
        {
            // A line with QtyOutstanding 0 is excluded and a line with 1 is kept. An order with no
            // such lines gives an empty list.
            return await GetAll(x => x.POPOrderID == id && x.QtyOutstanding > 0).ToListAsync();
        }
        private BSMOutstandingPODetailsVw GetById(long id)
        {
            // Private lookup that returns only the first line of the order, or null when there is
            // none.
            return GetFirstOrDefault(x => x.POPOrderID == id);
        }
    }
}
