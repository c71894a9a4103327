/*
 * Holds one ProjectStatus row as public auto-properties with no behaviour. IsDefault,
 * AllowPostings and Deleted are plain bools that read false on a new instance. Nothing here keeps
 * only one status marked IsDefault.
 */
using System;





namespace Galvavio.Data.Core.DAL
{
    public partial class ProjectStatus
    {
        public long ID { get; set; }
        public long StatusID { get; set; }
        public string Reference { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
        public bool AllowPostings { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }

    }
}
