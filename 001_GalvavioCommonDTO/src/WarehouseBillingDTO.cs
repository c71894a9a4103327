/*
 * Holds one billing line: account, billing code, invoice date, reference, stock code, description,
 * and an optional quantity and price.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class WarehouseBillingDTO
    {
        public string AccountRef { get; set; }
        public string BillingCode { get; set; }
        public DateTime InvoiceDate { get; set; }
        public string Reference { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Price { get; set; }
    }
}
