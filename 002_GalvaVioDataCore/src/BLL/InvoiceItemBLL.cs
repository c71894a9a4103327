/*
 * Reads invoice items through the base entity model, returning only non-deleted rows, and reads
 * invoice item view rows for one invoice id; the base model gets its own new context, separate
 * from _dataContext.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace Galvavio.Data.Core.BLL
{
    public class InvoiceItemBLL : GalvavioVwEntityModel<InvoiceItem, InvoiceItemVw>
    {
        GalvavioDataContext _dataContext;

        public InvoiceItemBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public List<InvoiceItem> GetListAll()
        {
            // Rows flagged Deleted are left out, and ToList runs the query before returning.
            return GetAll(x => x.Deleted == false).ToList();
        }

        private InvoiceItem GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        public List<InvoiceItemVw> GetVwAllInvoiceId(long invoiceId)
        {
            return GetVwAll(x => x.InvoiceID == invoiceId).ToList();
        }
    }
}
