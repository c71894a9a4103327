namespace Galvavio.Common.DTO
{
    /// <summary>
    /// Stock and allocation of an item in the bins of one warehouse, projected from BSMStockVw's
    /// QtyInStock and QtyAllocated.
    /// </summary>
    public class BinStockDTO
    {
        public long WarehouseId { get; set; }
        public double? QtyInStock { get; set; }
        public double? QtyAllocated { get; set; }
        public decimal BinQtyInStock => (decimal)(QtyInStock ?? 0);
        public decimal Allocated => (decimal)(QtyAllocated ?? 0);
    }
}
