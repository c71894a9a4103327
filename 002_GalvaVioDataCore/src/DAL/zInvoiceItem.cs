/*
 * Holds one invoice line: identifiers, text, quantity, price, discount, tax, net, tax and gross
 * amounts, audit dates and a company key. Except for ID and DeleteRecord, every value-type
 * property is nullable, so callers must check for null before doing arithmetic. The class only
 * stores values and computes nothing.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zInvoiceItem
    {
        public long ID { get; set; }
        public Nullable<long> InvoiceID { get; set; }
        public Nullable<long> StockID { get; set; }
        public Nullable<long> LineID { get; set; }
        public string InvoiceNumber { get; set; }
        public string JobNumber { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string TextLine1 { get; set; }
        public string TextLine2 { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public string UnitOfSale { get; set; }
        public Nullable<decimal> UnitPrice { get; set; }
        public Nullable<decimal> DiscountAmount { get; set; }
        public Nullable<decimal> DiscountPercentage { get; set; }
        public string TaxCode { get; set; }
        public Nullable<System.DateTime> DeliveryDate { get; set; }
        /// <summary>
        /// The amounts are stored as given, and nothing here keeps GrossValue equal to NetValue
        /// plus TaxValue.
        /// </summary>
        public Nullable<decimal> FullNetAmount { get; set; }
        public Nullable<decimal> NetValue { get; set; }
        public Nullable<decimal> TaxValue { get; set; }
        public Nullable<decimal> GrossValue { get; set; }
        /// <summary>
        /// This nullable flag is separate from the non-nullable DeleteRecord below, and setting one
        /// leaves the other unchanged.
        /// </summary>
        public Nullable<bool> Deleted { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }
}
