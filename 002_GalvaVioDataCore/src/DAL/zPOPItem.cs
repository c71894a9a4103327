/*
 * Holds one zPOP line: order and item numbers, text and comments, quantities, due and audit dates,
 * project and cost-code references, and a company key. The quantities are nullable doubles, except
 * QtyInvoiced, which is a non-nullable decimal. Mixing QtyInvoiced with the other quantities
 * therefore needs a null check and a cast.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zPOPItem
    {
        public long ID { get; set; }
        /// <summary>
        /// Nullable here, so a line can exist with no order number. In zSOPItem the same property
        /// is a plain int.
        /// </summary>
        public Nullable<int> OrderNumber { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public string JobNumber { get; set; }
        public Nullable<short> ServiceFlag { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string StockCode { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }
        /// <summary>
        /// Null means no value was supplied, which differs from 0, so code that sums these must
        /// choose how to treat null.
        /// </summary>
        public Nullable<double> QtyOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyDelivered { get; set; }
        public Nullable<double> QtyDespatch { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
        /// <summary>
        /// The project fields are plain strings and nullable doubles, and nothing here ties them to
        /// the project classes.
        /// </summary>
        public string ProjectReference { get; set; }
        public string ProjectName { get; set; }
        public string CostCodeReference { get; set; }
        public Nullable<double> QtyIssuedToProject { get; set; }
        public Nullable<double> QtyCommittedToProject { get; set; }
        public Nullable<double> QtyAllocatedToProject { get; set; }
        /// <summary>
        /// Non-nullable, so it reads 0 when nothing is set rather than null.
        /// </summary>
        public decimal QtyInvoiced { get; set; }
    }
}
