namespace Galvavio.Common.DTO
{
    /// <summary>
    /// Stock and allocation of an item in the bins of one warehouse.
    /// </summary>
    public class BinStockDTO
    {
        public long WarehouseId { get; set; }
        public decimal BinQtyInStock { get; set; }
        public decimal Allocated { get; set; }
    }
}
