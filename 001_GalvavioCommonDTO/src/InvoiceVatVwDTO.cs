/*
 * Holds one tax summary row: code, description, rate, and goods and tax values.
 */
namespace Galvavio.Common.DTO
{
  public class InvoiceVatVwDTO
  {
    public string TaxCode { get; set; }
    public string TaxDescription { get; set; }
    public double? TaxRate { get; set; }
    public decimal? GoodsValue { get; set; }
    public decimal? TaxValue { get; set; }
  }
}
