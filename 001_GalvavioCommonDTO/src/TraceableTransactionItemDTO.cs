/*
 * Carries one traceable entry, with nullable IDs for the pick, order item, traceable item and
 * traceable transaction, plus traceable number, lot, serial, expiry and quantities.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class TraceableTransactionItemDTO
    {
        public long? BSMPickTraceableID { get; set; }
        public long? SOPItemID { get; set; }
        public long? TraceableItemID { get; set; }
        public long? TraceableTransactionID { get; set; }
        public string TraceableNumber { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Quantity and QuantityOut are separate non-nullable decimals and read as zero when not
        /// set.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal QuantityOut { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string CompanyID { get; set; }
    }
}
