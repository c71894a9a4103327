/*
 * Holds one billing line: batch and account references, invoice date, billing code, description,
 * quantity, price and posting details.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseBilling
    {
        public long ID { get; set; }
        public string BatchReference { get; set; }
        public string AccountRef { get; set; }
        public string Reference { get; set; }
        public Nullable<System.DateTime> InvoiceDate { get; set; }
        public string BillingCode { get; set; }
        public string Description { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> Price { get; set; }
        /// <summary>
        /// Posted is a nullable bool here, so unlike the transaction classes it has three states:
        /// true, false and null.
        /// </summary>
        public Nullable<bool> Posted { get; set; }
        public string PostedReference { get; set; }
        public string CompanyID { get; set; }
    }
}
