/*
 * Adds a warehouse name and decimal stock level, on-order and allocated figures, for this
 * warehouse and for others, to the inherited stock item fields.
 */
namespace Galvavio.Common.DTO
{
    public class StockItemDetailDTO : StockItemDTO
    {
        public string WarehouseName { get; set; }
        public decimal StockLevel { get; set; }
        public decimal OnOrder { get; set; }
        public decimal Allocated { get; set; }
        public decimal OtherStockLevel { get; set; }
        public decimal OtherOnOrder { get; set; }
        public decimal OtherAllocated { get; set; }

        public StockItemDetailDTO CopyFromStockItem(StockItemDTO stockItem)
        {
            return this;
        }
    }
}
