/*
 * Flattens an invoice line together with details of its stock item into one row: codes, web
 * listing fields, department, stock quantities, barcode, and tax description and rate. The line's
 * own money fields are nullable decimals, while SalesPrice, the stock quantities and TaxRate are
 * nullable doubles, so arithmetic that mixes the two needs explicit conversion.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class InvoiceItemVwDTO
  {
    public long ID { get; set; }
    public long? InvoiceID { get; set; }
    public long? StockID { get; set; }
    public long? LineID { get; set; }
    public string InvoiceNumber { get; set; }
    public string JobNumber { get; set; }
    public string Text { get; set; }
    public string TextLine1 { get; set; }
    public string TextLine2 { get; set; }
    public decimal? Quantity { get; set; }
    /// <summary>
    /// UnitPrice is the line's price and is held apart from SalesPrice below; nothing here makes
    /// the two agree.
    /// </summary>
    public decimal? UnitPrice { get; set; }
    public decimal? DiscountAmount { get; set; }
    public decimal? DiscountPercentage { get; set; }
    public string TaxCode { get; set; }
    public DateTime? DeliveryDate { get; set; }
    public decimal? FullNetAmount { get; set; }
    public decimal? NetValue { get; set; }
    public decimal? TaxValue { get; set; }
    public decimal? GrossValue { get; set; }
    public string StockCode { get; set; }
    public string Description { get; set; }
    public string UnitOfSale { get; set; }
    public string NominalCode { get; set; }
    public string SupplierRef { get; set; }
    public string SupplierPartNumber { get; set; }
    public string Location { get; set; }
    public string CommodityCode { get; set; }
    public double? SalesPrice { get; set; }
    public string WebDescription { get; set; }
    public string WebDetails { get; set; }
    public string WebCategory1 { get; set; }
    public string WebCategory2 { get; set; }
    public string WebCategory3 { get; set; }
    public string WebImageFile { get; set; }
    /// <summary>
    /// WebPublish and WebSpecial are nullable short flags, not bools.
    /// </summary>
    public short? WebPublish { get; set; }
    public short? WebSpecial { get; set; }
    public string IntrastatCommodityCode { get; set; }
    public string IntrastatImportDuty { get; set; }
    public short? DeptNumber { get; set; }
    public string DeptName { get; set; }
    /// <summary>
    /// The stock quantities are doubles, unlike the line's decimal Quantity, so comparisons between
    /// them can be affected by rounding.
    /// </summary>
    public double? QtyInStock { get; set; }
    public double? QtyOnOrder { get; set; }
    public double? QtyAllocated { get; set; }
    public double? QtyLastOrder { get; set; }
    public double? QtyReorder { get; set; }
    public double? QtyReorderLevel { get; set; }
    public double? QtyLastStockTake { get; set; }
    public double? QtyMakeup { get; set; }
    public string Barcode { get; set; }
    public string TaxDescription { get; set; }
    /// <summary>
    /// TaxRate is a double, while the line's TaxValue is a decimal; nothing here works out one from
    /// the other.
    /// </summary>
    public double? TaxRate { get; set; }
  }
}
