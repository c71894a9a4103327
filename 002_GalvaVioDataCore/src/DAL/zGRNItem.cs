/*
 * Follows the same layout as zGDNItem, but carries a supplier GRN number and a received quantity
 * and has no printed flag.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zGRNItem
    {
        public long ID { get; set; }
        public int? GRN_NUMBER { get; set; }
        public int? ITEM_NUMBER { get; set; }
        public int? ORDER_NUMBER { get; set; }
        public short? ORDER_ITEM { get; set; }
        public string ACCOUNT_REF { get; set; }
        public string SUPPLIER_GRN_NUMBER { get; set; }
        public string STOCK_CODE { get; set; }
        public string DESCRIPTION { get; set; }
        public DateTime? DATE { get; set; }
        public double? QTY_RECEIVED { get; set; }
        public double? QTY_ON_ORDER { get; set; }
        public DateTime? RECORD_CREATE_DATE { get; set; }
        public DateTime? RECORD_MODIFY_DATE { get; set; }
        /// <summary>
        /// RECORD_DELETED is a nullable short, not a bool like the Deleted properties elsewhere, so
        /// any test on it must compare numbers.
        /// </summary>
        public short? RECORD_DELETED { get; set; }
        public string CompanyID { get; set; }
    }
}
