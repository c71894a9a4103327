/*
 * Holds one project resource, with its resource number, reference, name, unit, optional default
 * cost code, optional rate, audit dates and a company key.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zProjectResource
    {
        public long ID { get; set; }
        public long ResourceID { get; set; }
        public string Reference { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Has the same nullable long type as zProjectCostCode.CostCode, and holds null when no
        /// default is set.
        /// </summary>
        public Nullable<long> DefaultCostCode { get; set; }
        public Nullable<decimal> Rate { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }
}
