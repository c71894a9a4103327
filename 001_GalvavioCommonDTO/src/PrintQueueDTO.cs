/*
 * Describes a print-queue entry: a stock item, a quantity and a user ID.
 */
namespace Galvavio.Common.DTO
{
    public class PrintQueueDTO
    {
        public long StockID { get; set; }
        public int Quantity { get; set; }
        public long UserID { get; set; }
    }
}
