/*
 * Pairs an invoice ID with its invoice PDF held as a string.
 */
namespace Galvavio.Common.DTO
{
    public class WebInvoiceDTO
    {
        public long InvoiceID { get; set; }
        public string InvoicePDF { get; set; }
    }
}
