/*
 * Compact stock item view with code, description, supplier reference, inactive flag and
 * quantities.
 */
namespace Galvavio.Common.DTO
{
    public class StockItemCompactDTO
    {
        public long ID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public double QtyInStock { get; set; }
        public double QtyAllocated { get; set; }
        /// <summary>
        /// Computed on each read: 10 in stock and 3 allocated give 7, and over-allocation gives a
        /// negative value.
        /// </summary>
        public double QtyFree { get { return QtyInStock - QtyAllocated; } }
        public string SupplierRef { get; set; }
        public bool Inactive { get; set; }
    }
}
