/*
 * Pairs an ID, code and name with an optional decimal quantity.
 */
namespace Galvavio.Common.DTO
{
    public class TransactionActivityDTO
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal? Quantity { get; set; }
    }
}
