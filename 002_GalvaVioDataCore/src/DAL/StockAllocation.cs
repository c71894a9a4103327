/*
 * Carries one allocation of a stock code, optionally tied to a project and a cost code. The
 * allocated and issued quantities are non-nullable doubles that default to 0, while the decimal?
 * cost price can stay null.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class StockAllocation
    {
        public long ID { get; set; }
        public long StockAllocationID { get; set; }
        public long? ProjectID { get; set; }
        public long? CostCodeID { get; set; }
        public string StockCode { get; set; }
        public string Details { get; set; }
        public string Reference { get; set; }
        public DateTime? Date { get; set; }
        public double QtyAllocated { get; set; }
        public double QtyIssued { get; set; }
        public decimal? CostPrice { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
