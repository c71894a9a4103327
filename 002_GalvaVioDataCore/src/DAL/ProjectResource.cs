/*
 * Holds one ProjectResource row as public auto-properties with no behaviour. ID and ResourceID are
 * separate non-nullable longs. DefaultCostCode is a nullable long and Rate a nullable decimal, and
 * neither is resolved against another record here.
 */
using System;





namespace Galvavio.Data.Core.DAL
{
    public partial class ProjectResource
    {
        public long ID { get; set; }
        public long ResourceID { get; set; }
        public string Reference { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public Nullable<long> DefaultCostCode { get; set; }
        public Nullable<decimal> Rate { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }

    }
}
