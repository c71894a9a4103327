/*
 * Holds one InvoiceItemVw row: an invoice line joined with stock, web, department, quantity and
 * tax fields, all as public auto-properties with no behaviour. The line fields repeat
 * InvoiceItem's names and types, but CreatedDate, ModifiedDate, Deleted and CompanyID are left
 * out. A row of this class therefore cannot be filtered by Deleted or CompanyID from its own
 * properties.
 */
using System;




namespace Galvavio.Data.Core.DAL
{
    public partial class InvoiceItemVw
    {
        /// <summary>
        /// ID through UnitOfSale match InvoiceItem property for property in name and type, so
        /// copying between the two is a one-to-one assignment for each of these fields.
        /// </summary>
        public long ID { get; set; }
        public Nullable<long> InvoiceID { get; set; }
        public Nullable<long> StockID { get; set; }
        public Nullable<long> LineID { get; set; }
        public string InvoiceNumber { get; set; }
        public string JobNumber { get; set; }
        public string Text { get; set; }
        public string TextLine1 { get; set; }
        public string TextLine2 { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> UnitPrice { get; set; }
        public Nullable<decimal> DiscountAmount { get; set; }
        public Nullable<decimal> DiscountPercentage { get; set; }
        public string TaxCode { get; set; }
        public Nullable<DateTime> DeliveryDate { get; set; }
        public Nullable<decimal> FullNetAmount { get; set; }
        public Nullable<decimal> NetValue { get; set; }
        public Nullable<decimal> TaxValue { get; set; }
        public Nullable<decimal> GrossValue { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string UnitOfSale { get; set; }
        public string NominalCode { get; set; }
        public string SupplierRef { get; set; }
        public string SupplierPartNumber { get; set; }
        public string Location { get; set; }
        public string CommodityCode { get; set; }
        /// <summary>
        /// SalesPrice is a nullable double, but UnitPrice is a nullable decimal. Comparing or
        /// copying them needs an explicit conversion and a null check, and nothing here links the
        /// two.
        /// </summary>
        public Nullable<double> SalesPrice { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebImageFile { get; set; }
        /// <summary>
        /// WebPublish and WebSpecial are nullable shorts, not bools, so callers read them as
        /// numbers that may be null.
        /// </summary>
        public Nullable<short> WebPublish { get; set; }
        public Nullable<short> WebSpecial { get; set; }
        public string IntrastatCommodityCode { get; set; }
        public string IntrastatImportDuty { get; set; }
        public Nullable<short> DeptNumber { get; set; }
        public string DeptName { get; set; }
        /// <summary>
        /// The stock quantity fields are nullable doubles, whereas the line Quantity is a nullable
        /// decimal, so arithmetic across them needs an explicit conversion.
        /// </summary>
        public Nullable<double> QtyInStock { get; set; }
        public Nullable<double> QtyOnOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyLastOrder { get; set; }
        public Nullable<double> QtyReorder { get; set; }
        public Nullable<double> QtyReorderLevel { get; set; }
        public Nullable<double> QtyLastStockTake { get; set; }
        public Nullable<double> QtyMakeup { get; set; }
        public string Barcode { get; set; }
        public string TaxDescription { get; set; }
        /// <summary>
        /// TaxRate is stored beside TaxValue, but TaxValue is not computed from it: with NetValue
        /// 100 and TaxRate 20, TaxValue stays whatever was assigned, or null.
        /// </summary>
        public Nullable<double> TaxRate { get; set; }

    }
}
