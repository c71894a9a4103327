/*
 * Pairs a transaction ID with a decimal quantity.
 */
namespace Galvavio.Common.DTO
{
    public class SplitStickerTransactionDTO
    {
        public long ID { get; set; }
        public decimal Quantity { get; set; }
    }
}
