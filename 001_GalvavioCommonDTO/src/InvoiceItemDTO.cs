/*
 * Carries one invoice line: its invoice, stock and line IDs, descriptive text, quantity, price,
 * discount as an amount and as a percentage, tax code, and net, tax and gross values. Every amount
 * is a nullable decimal, and Deleted is the only non-nullable flag, so it defaults to false.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class InvoiceItemDTO
  {
    public long ID { get; set; }
    public long? InvoiceID { get; set; }
    public long? StockID { get; set; }
    public long? LineID { get; set; }
    public string InvoiceNumber { get; set; }
    public string JobNumber { get; set; }
    public string StockCode { get; set; }
    public string Description { get; set; }
    public string Text { get; set; }
    public string TextLine1 { get; set; }
    public string TextLine2 { get; set; }
    public decimal? Quantity { get; set; }
    public string UnitOfSale { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? DiscountAmount { get; set; }
    public decimal? DiscountPercentage { get; set; }
    public string TaxCode { get; set; }
    public DateTime? DeliveryDate { get; set; }
    /// <summary>
    /// FullNetAmount and NetValue are separate fields; no code here relates them or applies the
    /// discount.
    /// </summary>
    public decimal? FullNetAmount { get; set; }
    public decimal? NetValue { get; set; }
    public decimal? TaxValue { get; set; }
    public decimal? GrossValue { get; set; }
    public DateTime? CreatedDate { get; set; }
    public DateTime? ModifiedDate { get; set; }
    public bool Deleted { get; set; }
  }
}
