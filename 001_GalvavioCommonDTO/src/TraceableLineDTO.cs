/*
 * Links an order line and stock item to an optional traceable item ID, carrying a decimal quantity
 * plus lot, serial and expiry details.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class TraceableLineDTO
    {
        public long OrderID { get; set; }
        public long LineItemID { get; set; }
        public long ItemNumber { get; set; }
        public long StockID { get; set; }
        public long? BSMTraceableItemID { get; set; }
        public decimal Quantity { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public DateTime? ExpiryDate { get; set; }
    }
}
