/*
 * Queries the BSMDespatchedSOPOrderVw view, mostly through the base entity model's GetAll and
 * GetFirstOrDefault. Its filters mirror the despatched order class: active means not Deleted, and
 * clean means not HasError. One raw SQL check, run through _dataContext, reports transaction lines
 * that no sales order item matches.
 */
using Galvavio.Common.Exceptions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Data.Entity.ModelConfiguration;

namespace Galvavio.Data.Core.BLL
{
    public class BSMDespatchedSOPOrderVwBLL : GalvavioEntityModel<BSMDespatchedSOPOrderVw>
    {
        GalvavioDataContext _dataContext;

        public BSMDespatchedSOPOrderVwBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public List<BSMDespatchedSOPOrderVw> GetListAll()
        {
            return base.GetAll(x => x.Deleted == false && x.HasError == false).ToList();
        }

        public async Task<List<BSMDespatchedSOPOrderVw>> GetListByOrderNumber(string orderNumber)
        {
            // Unlike the despatched-order version of this method, it also excludes deleted and
            // errored rows.
            return await base.GetAll(x => x.OrderNumber.ToString() == orderNumber && x.Deleted == false && x.HasError == false).ToListAsync();
        }

        public List<BSMDespatchedSOPOrderVw> GetToPrint()
        {
            return base.GetAll(x => x.BSMPrinted == false && x.Deleted == false && x.HasError == false).ToList();
        }

        public List<BSMDespatchedSOPOrderVw> GetListAllErrors()
        {
            return base.GetAll(x => x.Deleted == false && x.HasError == true).ToList();
        }

        public async Task<List<BSMDespatchedSOPOrderVw>> GetListAllPendingDespatch()
        {
            return await base.GetAll(x => x.Deleted == false && x.HasError == false && x.Despatched == false && x.PostDespatch == false).ToListAsync();
        }

        /// <summary>
        /// Uses an anti-join to return transactions with TranTypeID 11 from batches that still have
        /// an undeleted order not yet post-despatched, where the LEFT JOIN finds no SOPItem with
        /// the same order number, item number, stock code and allocated quantity. For example,
        /// quantity 5 against QtyAllocated 4 is reported.
        /// </summary>
        public async Task<List<SalesOrderCheckDTO>> GetSalesOrderCheck()
        {
            var sql = new StringBuilder();

            sql.AppendLine(@"SELECT BT.SalesOrderNumber as OrderNumber, BT.StockCode, BT.ItemNumber, BT.Quantity
FROM BSMTransaction BT
INNER JOIN BSMDespatchedSOPOrder BO 
ON BO.BatchReference = BT.BatchReference
AND BO.PostDespatch = 0 AND BO.Deleted != 1
LEFT JOIN SOPItem SO ON SO.OrderNumber = BT.SalesOrderNumber
AND SO.ItemNumber = BT.ItemNumber
AND SO.StockCode = BT.StockCode
AND SO.QtyAllocated = BT.Quantity
WHERE SO.OrderNumber IS NULL
AND BT.TranTypeID = 11 AND BT.Deleted != 1 ");

            return await _dataContext.Database.SqlQuery<SalesOrderCheckDTO>(sql.ToString()).ToListAsync();
        }

        public async Task<List<BSMDespatchedSOPOrderVw>> GetListAllDespatched()
        {
            return await base.GetAll(x => x.Deleted == false && x.Despatched == true).ToListAsync();
        }

        public async Task<List<BSMDespatchedSOPOrderVw>> GetListAllDespatchedFromDate(string fromDate)
        {
            // fromDate must be exactly yyyyMMdd after trimming; any other format throws
            // FormatException, and null throws at Trim. The parsed value has no time part, so
            // despatches at any time on that day pass the >= test.
            var selectedDate = DateTime.ParseExact(fromDate.Trim(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            
            return await base.GetAll(x => x.Deleted == false && x.Despatched == true && x.DespatchDate >= selectedDate).ToListAsync();
        }

        public async Task<BSMDespatchedSOPOrderVw> GetById(long id)
        {
            // Wraps a synchronous lookup in the async signature and returns null when the ID is
            // not found.
            return base.GetFirstOrDefault(x => x.ID == id);
        }

        public BSMDespatchedSOPOrderVw GetBySOPOrderId(long sopOrderId)
        {
            return base.GetFirstOrDefault(x => x.SOPOrderID == sopOrderId);
        }

        public async Task<BSMDespatchedSOPOrderVw> GetByBatchReferenceAndOrderNumber(string batchReference, int orderNumber)
        {
            return await base.GetAll(x => x.BatchReference == batchReference && x.OrderNumber == orderNumber).FirstOrDefaultAsync();
        }

        internal List<BSMDespatchedSOPOrderVw> GetPendingDespatchList(int orderNumber, string batchReference)
        {
            // Applies the same filter as the despatched-order class, but against the view.
            return base.GetAll(x => batchReference.Equals(x.BatchReference, StringComparison.InvariantCultureIgnoreCase) == false &&
                x.OrderNumber == orderNumber &&
                x.Despatched == false &&
                x.Deleted == false &&
                x.HasError == false).
                ToList();
        }
    }
}
