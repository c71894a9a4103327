/*
 * Holds one customer transaction row as a plain object with public auto-properties and no logic.
 * Nothing here validates, computes or links values, so callers fill and read it field by field.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class CustomerTransactions
    {
        /// <summary>
        /// TRAN_NUMBER is the only non-nullable value field and reads 0 on a new instance; every
        /// other date, number and amount reads null until set.
        /// </summary>
        public long TRAN_NUMBER { get; set; }
        public string TYPE { get; set; }
        public DateTime? DATE { get; set; }
        public string ACCOUNT_REF { get; set; }
        public string SALES_PURCHASE_REF { get; set; }
        public string BANK_CODE { get; set; }
        public string INV_REF { get; set; }
        public string USER_NAME { get; set; }
        public string DETAILS { get; set; }
        public DateTime? DUE_DATE { get; set; }
        public short? DISPUTED { get; set; }
        public double? NET_AMOUNT { get; set; }
        public double? TAX_AMOUNT { get; set; }
        /// <summary>
        /// GROSS_AMOUNT is stored, not derived: setting NET_AMOUNT 100 and TAX_AMOUNT 20 leaves it
        /// null until assigned.
        /// </summary>
        public double? GROSS_AMOUNT { get; set; }
        public double? BANK_AMOUNT { get; set; }
        public double? AMOUNT_PAID { get; set; }
        public short? CURRENCY { get; set; }
        public short? CURRENCY_TYPE { get; set; }
        public double? FOREIGN_RATE { get; set; }
        public string BANK_FLAG { get; set; }
        public int? HEADER_NUMBER { get; set; }
        public DateTime? DATE_ENTERED { get; set; }
        public DateTime? RECORD_MODIFY_DATE { get; set; }
    }
}
