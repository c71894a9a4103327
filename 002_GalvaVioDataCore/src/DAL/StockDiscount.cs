/*
 * Describes one discount tier for a stock item, linked by both StockID and StockCode. Its quantity
 * and rate are non-nullable decimals defaulting to 0, while the level may be null.
 */
namespace Galvavio.Data.Core.DAL
{
    public class StockDiscount
    {
        public long ID { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string DiscountCode { get; set; }
        public int? DiscountLevel { get; set; }
        public decimal DiscountQuantity { get; set; }
        public decimal DiscountRate { get; set; }
        public bool Deleted { get; set; }       
    }
}
