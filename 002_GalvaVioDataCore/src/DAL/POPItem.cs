/*
 * Holds one POPItem order line as public auto-properties with no behaviour. It mirrors most of
 * SOPItem's fields, but OrderNumber is nullable here. It also adds project reference, cost code
 * and project quantity fields instead of prices and totals.
 */
using System;





namespace Galvavio.Data.Core.DAL
{
    public partial class POPItem
    {
        public long ID { get; set; }
        /// <summary>
        /// OrderNumber is a nullable int, while SOPItem's is a non-nullable int, so copying from
        /// here to there needs a null check.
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
        /// The ordered, allocated, delivered and despatch quantities are nullable doubles. Nothing
        /// here checks them against one another.
        /// </summary>
        public Nullable<double> QtyOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyDelivered { get; set; }
        public Nullable<double> QtyDespatch { get; set; }
        public Nullable<DateTime> DueDate { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Deleted is a non-nullable bool and reads false on a new line.
        /// </summary>
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
        public string ProjectReference { get; set; }
        public string ProjectName { get; set; }
        public string CostCodeReference { get; set; }
        public Nullable<double> QtyIssuedToProject { get; set; }
        public Nullable<double> QtyCommittedToProject { get; set; }
        public Nullable<double> QtyAllocatedToProject { get; set; }
        /// <summary>
        /// QtyInvoiced is a non-nullable decimal that reads 0 on a new instance. Arithmetic mixing
        /// it with the nullable double quantities needs an explicit conversion and a null check.
        /// </summary>
        public decimal QtyInvoiced { get; set; }
    }

}
