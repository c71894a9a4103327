/*
 * Ties a transaction ID and an optional traceable item ID to a decimal quantity, lot, serial,
 * expiry and company ID.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class TraceableTransactionDTO
    {
        public long ID { get; set; }
        public long BSMTransactionID { get; set; }
        public long? BSMTraceableItemID { get; set; }
        public decimal Quantity { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string CompanyID { get; set; }
    }
}
