/*
 * Holds one traceable order line as two separate groups of settable properties: order, line and
 * stock identifiers with quantity and optional lot, serial and expiry values, then a second group
 * named after query columns. Nothing in the class copies values between the groups, so filling one
 * group leaves the other at its defaults.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class OrderTraceableLine
    {
        public long OrderId { get; set; }
        public long LineItemId { get; set; }
        public long ItemNumber { get; set; }
        public long StockId { get; set; }
        /// <summary>
        /// Nullable, so a line with no traceable-item link holds null rather than 0.
        /// </summary>
        public long? BSMTraceableItemId { get; set; }
        /// <summary>
        /// This is a non-nullable decimal, while QtyOrder below is a nullable double, so moving a
        /// value between them needs a null check and a cast that can lose precision.
        /// </summary>
        public decimal Quantity { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public DateTime? ExpiryDate { get; set; }
        // The columns GetSOPOrderTraceableLinesAsync selects, under the names it gives them.
        public long LineID { get; set; }
        public long? ItemID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public short? LineType { get; set; }
        public bool? LotTracked { get; set; }
        public bool? SerialTracked { get; set; }
        public double? QtyOrder { get; set; }
    }
}
