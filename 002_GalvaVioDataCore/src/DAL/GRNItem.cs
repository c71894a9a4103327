/*
 * Holds one GRNItem row as public auto-properties with no behaviour. Its fields match GDNItem's,
 * except that QTY_RECEIVED and SUPPLIER_GRN_NUMBER take the despatch-side names and a GRNPrinted
 * flag is added.
 */
using System;



namespace Galvavio.Data.Core.DAL
{
    public partial class GRNItem
    {
        public long ID { get; set; }
        public int? GRN_NUMBER { get; set; }
        public int? ITEM_NUMBER { get; set; }
        public int? ORDER_NUMBER { get; set; }
        public Nullable<short> ORDER_ITEM { get; set; }
        public string ACCOUNT_REF { get; set; }
        public string SUPPLIER_GRN_NUMBER { get; set; }
        public string STOCK_CODE { get; set; }
        public string DESCRIPTION { get; set; }
        public Nullable<DateTime> DATE { get; set; }
        public Nullable<double> QTY_RECEIVED { get; set; }
        public Nullable<double> QTY_ON_ORDER { get; set; }
        public Nullable<DateTime> RECORD_CREATE_DATE { get; set; }
        public Nullable<DateTime> RECORD_MODIFY_DATE { get; set; }
        public Nullable<short> RECORD_DELETED { get; set; }
        public string CompanyID { get; set; }

        /// <summary>
        /// GRNPrinted is a plain bool that reads false on a new instance; unlike GDNItem's nullable
        /// PRINTED_FLAG, it cannot hold null.
        /// </summary>
        public bool GRNPrinted { get; set; }
      
    }

}
