using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// Data Transfer Object to handle predefined POItem values filtered by item number
    /// </summary>
    public class POItemDTO
    {
        /// <summary>
        /// Primary key
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Purchase Order number, reference key to PurchaseOrder table
        /// </summary>
        public Nullable<int> OrderNumber { get; set; }

        /// <summary>
        /// Line number in purchase order
        /// </summary>
        public Nullable<short> ItemNumber { get; set; }

        /// <summary>
        /// Job number
        /// </summary>
        public string JobNumber { get; set; }

        /// <summary>
        /// GRN / Service Flag (0) or BIN / Goods Flag (1)
        /// </summary>
        public Nullable<short> ServiceFlag { get; set; }

        /// <summary>
        /// Item description in supplier mode
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Item description for PO item
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Item StockCode
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// Note about the item
        /// </summary>
        public string Comment1 { get; set; }

        /// <summary>
        /// Note about the item
        /// </summary>
        public string Comment2 { get; set; }

        /// <summary>
        /// Unit of Sale
        /// </summary>
        public string UnitOfSale { get; set; }

        /// <summary>
        /// Quantity ordered for the Item
        /// </summary>
        public Nullable<double> QtyOrder { get; set; }

        /// <summary>
        /// Quantity allocated against Project
        /// </summary>
        public Nullable<double> QtyAllocated { get; set; }

        /// <summary>
        /// Delivered quantity
        /// </summary>
        public Nullable<double> QtyDelivered { get; set; }

        /// <summary>
        /// Quantity despatched
        /// </summary>
        public Nullable<double> QtyDespatch { get; set; }

        /// <summary>
        /// Quantity Due On
        /// </summary>
        public Nullable<DateTime> DueDate { get; set; }

        /// <summary>
        /// Record created date
        /// </summary>
        public Nullable<DateTime> CreatedDate { get; set; }

        /// <summary>
        /// Lastly modified date
        /// </summary>
        public Nullable<DateTime> ModifiedDate { get; set; }

        /// <summary>
        /// Deleted Flag 
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Company the item record belongs to.
        /// </summary>
        public string CompanyID { get; set; }

		/// <summary>
		/// Project and cost code references for the line, kept as text.
		/// </summary>
		public string ProjectReference { get; set; }
		public string ProjectName { get; set; }
		public string CostCodeReference { get; set; }
	}
}
