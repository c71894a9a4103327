/*
 * Represents one GDN line under upper-case property names. It links a GDN number and an item
 * number to an order line, an account and a stock code, with despatched and on-order quantities.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zGDNItem
    {
        public long ID { get; set; }
        public int? GDN_NUMBER { get; set; }
        public int? ITEM_NUMBER { get; set; }
        public int? ORDER_NUMBER { get; set; }
        public short? ORDER_ITEM { get; set; }
        public string ACCOUNT_REF { get; set; }
        public string CUSTOMER_GDN_NUMBER { get; set; }
        public string STOCK_CODE { get; set; }
        public string DESCRIPTION { get; set; }
        public DateTime? DATE { get; set; }
        public double? QTY_DESPATCHED { get; set; }
        public double? QTY_ON_ORDER { get; set; }
        public short? PRINTED_FLAG { get; set; }
        public DateTime? RECORD_CREATE_DATE { get; set; }
        public DateTime? RECORD_MODIFY_DATE { get; set; }
        /// <summary>
        /// RECORD_DELETED and PRINTED_FLAG are short? values rather than bools, so null, 0 and any
        /// other number are all possible, and the class checks none of them.
        /// </summary>
        public short? RECORD_DELETED { get; set; }
        public string CompanyID { get; set; }
    }
}
