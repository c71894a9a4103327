/*
 * Lists an open purchase order's number, its date as text and the outstanding amount.
 */
namespace Galvavio.Common.DTO
{
    public class StockItemOpenPoDTO
    {
        public string DocumentNo { get; set; }
        public string DocumentDate { get; set; }
        public decimal? Outstanding { get; set; }
    }
}
