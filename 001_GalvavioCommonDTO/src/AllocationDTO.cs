using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// One allocation of a stock item: a sales order, purchase order or manual allocation line.
    /// Names and types match the SQL aliases in SOPOrderBLL, since SqlQuery maps by name.
    /// </summary>
    public class AllocationDTO
    {
        public string Type { get; set; }
        public int OrderNumber { get; set; }
        public string Reference { get; set; }
        public string CostCode { get; set; }
        public DateTime? OrderDate { get; set; }
        public double? QtyAllocated { get; set; }
    }
}
