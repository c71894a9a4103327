/*
 * Holds one pick line tying an order number and item number to a stock code and picked quantity,
 * with despatch and deletion flags; it has no behaviour.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMPick
    {
        public long ID { get; set; }
        public long? UserID { get; set; }
        public string BatchReference { get; set; }
        public int OrderNumber { get; set; }
        public short ItemNumber { get; set; }
        public string StockCode { get; set; }
        public double QtyPicked { get; set; }
        public bool Despatched { get; set; }
        public bool Deleted { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CompanyID { get; set; }

    }
}
