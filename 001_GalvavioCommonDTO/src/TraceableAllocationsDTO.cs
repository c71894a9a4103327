/*
 * Holds one allocation of a traceable stock item, pairing its lot, serial and expiry details with
 * the transaction ID, order number, account reference and name.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class TraceableAllocationsDTO
    {
        public long ID { get; set; }
        public string StockCode { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Quantity and Allocated are nullable, so an unset value stays null rather than reading as
        /// zero.
        /// </summary>
        public decimal? Quantity { get; set; }
        public decimal? Allocated { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public long BSMTransactionID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
    }
}
