/*
 * Describes one traceable record for a line item and stock item, with its lot, serial, expiry and
 * deleted flag.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class TraceableItemDTO
    {
        /// <summary>
        /// ID is nullable, so null here is a distinct value from zero.
        /// </summary>
        public long? ID { get; set; }
        public long LineItemID { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public double? Quantity { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public bool Deleted { get; set; }
    }
}
