/*
 * Links a pick, through BSMPickID, to lot, serial and expiry details, and optionally to a
 * traceable item and a sales item.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMPickTraceable
    {
        private BSMTraceableItem _traceableItem;
        private Stock _stockItem;

        public long ID { get; set; }
        public long BSMPickID { get; set; }
        public long? BSMTraceableItemID { get; set; }
        /// <summary>
        /// Quantity is decimal whereas BSMPick.QtyPicked is double, so comparing them needs a
        /// conversion.
        /// </summary>
        public decimal Quantity { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public long? SOPItemID { get; set; }
        public string CompanyID { get; set; }
    }
}
