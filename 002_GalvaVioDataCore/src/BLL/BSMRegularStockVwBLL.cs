/*
 * Returns the BSMRegularStockVw view rows for one customer ID, fully loaded into a list by a
 * synchronous call.
 */
using Galvavio.Common;
using Galvavio.Data.Core.DAL;
using CoreBase.Data;
using System.Collections.Generic;
using System.Linq;

namespace Galvavio.Data.Core.BLL
{
    public class BSMRegularStockVwBLL : GalvavioEntityModel<BSMRegularStockVw>
    {
        public BSMRegularStockVwBLL() : base(new GalvavioDataContext()) { }
        public List<BSMRegularStockVw> GetRegularListAllByCustomerID(long customerID)
        {
            return GetAll(x => x.CustomerID == customerID).ToList();
        }
    }
}
