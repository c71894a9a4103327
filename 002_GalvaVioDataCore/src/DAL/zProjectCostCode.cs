/*
 * Holds one project cost code, with a numeric code, reference, description, optional cost-type
 * link, audit dates and a company key.
 */
using System;
using Galvavio.Common;
using CoreBase.Data.EF;

namespace Galvavio.Data.Core.DAL
{
    public class zProjectCostCode
    {
        public long ID { get; set; }
        /// <summary>
        /// A nullable long, separate from the ID key and from the string Reference.
        /// </summary>
        public Nullable<long> CostCode { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public Nullable<long> CostTypeID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }
}
