/*
 * Reads the BSMSalesOrderDespatchReportVw view, either in full or as the single row for one batch
 * reference and order number.
 */
using Galvavio.Common;
using Galvavio.Data.Core.DAL;
using CoreBase.Data;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class BSMSalesOrderDespatchReportVwBLL : GalvavioEntityModel<BSMSalesOrderDespatchReportVw>
    {
        public BSMSalesOrderDespatchReportVwBLL() : base(new GalvavioDataContext()) { }
        /// <summary>
        /// Both values must match. The first matching row is returned, or null when none matches.
        /// </summary>
        public async Task<BSMSalesOrderDespatchReportVw> GetByBatchReferenceAndOrderNumber(string batchReference, int orderNumber)
        {
            return await GetAll(x => x.BatchReference == batchReference && x.OrderNumber == orderNumber).FirstOrDefaultAsync();
        }
        public List<BSMSalesOrderDespatchReportVw> GetListAll()
        {
            return GetAll().ToList();
        }
    }
}
