/*
 * Holds one ProjectCostCode row as public auto-properties with no behaviour. CostCode and
 * CostTypeID are nullable longs, and Deleted is a bool that reads false on a new instance.
 */
using System;




namespace Galvavio.Data.Core.DAL
{
    public partial class ProjectCostCode
    {
        public long ID { get; set; }
        public Nullable<long> CostCode { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public Nullable<long> CostTypeID { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }

    }
}
