/*
 * Holds one project status, with its numeric status, reference, name, two boolean settings, audit
 * dates and a company key.
 */
using System;
using Galvavio.Common;
using CoreBase.Data.EF;

namespace Galvavio.Data.Core.DAL
{
    public class zProjectStatus
    {
        public long ID { get; set; }
        public long StatusID { get; set; }
        public string Reference { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Both booleans default to false, and nothing here stops several records from having
        /// IsDefault set.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool AllowPostings { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }
}
