/*
 * Holds one InvoiceItem line row as public auto-properties with no behaviour. InvoiceID and
 * InvoiceNumber are both stored for the parent invoice, and StockID and StockCode are both stored
 * for the stock item; nothing keeps either pair consistent.
 */
using System;





namespace Galvavio.Data.Core.DAL
{
    public partial class InvoiceItem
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
        /// <summary>
        /// Quantity, UnitPrice and the two discount fields are stored independently. Nothing
        /// derives NetValue from them, so Quantity 2 with UnitPrice 5 leaves NetValue null until
        /// assigned.
        /// </summary>
        public Nullable<decimal> Quantity { get; set; }
        public string UnitOfSale { get; set; }
        public Nullable<decimal> UnitPrice { get; set; }
        public Nullable<decimal> DiscountAmount { get; set; }
        public Nullable<decimal> DiscountPercentage { get; set; }
        public string TaxCode { get; set; }
        public Nullable<DateTime> DeliveryDate { get; set; }
        /// <summary>
        /// FullNetAmount, NetValue, TaxValue and GrossValue are separate stored decimals, and this
        /// class enforces no relation between them.
        /// </summary>
        public Nullable<decimal> FullNetAmount { get; set; }
        public Nullable<decimal> NetValue { get; set; }
        public Nullable<decimal> TaxValue { get; set; }
        public Nullable<decimal> GrossValue { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Deleted is a non-nullable bool, so a new line reads as not deleted.
        /// </summary>
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }

    }
}
