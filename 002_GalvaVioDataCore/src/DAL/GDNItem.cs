/*
 * Holds one GDNItem row as public auto-properties with no behaviour. The class is declared
 * partial, so other declarations of GDNItem in the same namespace and assembly can add members to
 * it.
 */
using System;



namespace Galvavio.Data.Core.DAL
{
    public partial class GDNItem
    {
        /// <summary>
        /// ID is the only non-nullable value field and reads 0 on a new instance; the numbers,
        /// quantities, flags and dates read null until set.
        /// </summary>
        public long ID { get; set; }
        public int? GDN_NUMBER { get; set; }
        public int? ITEM_NUMBER { get; set; }
        public int? ORDER_NUMBER { get; set; }
        public Nullable<short> ORDER_ITEM { get; set; }
        public string ACCOUNT_REF { get; set; }
        public string CUSTOMER_GDN_NUMBER { get; set; }
        public string STOCK_CODE { get; set; }
        public string DESCRIPTION { get; set; }
        public Nullable<DateTime> DATE { get; set; }
        public Nullable<double> QTY_DESPATCHED { get; set; }
        public Nullable<double> QTY_ON_ORDER { get; set; }
        public Nullable<short> PRINTED_FLAG { get; set; }
        public Nullable<DateTime> RECORD_CREATE_DATE { get; set; }
        public Nullable<DateTime> RECORD_MODIFY_DATE { get; set; }
        /// <summary>
        /// RECORD_DELETED is a nullable short rather than a bool, so any deleted check must decide
        /// how to treat null as well as numeric values.
        /// </summary>
        public Nullable<short> RECORD_DELETED { get; set; }
        public string CompanyID { get; set; }
    }

}
