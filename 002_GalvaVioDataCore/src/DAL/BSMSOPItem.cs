using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMSOPItem class.
    /// <summary>
    /// Entity DAL for BSMSOPItem.
    /// </summary>
    public class BSMSOPItem
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// Get/set ItemNumber.
        /// </summary>
        public Nullable<short> ItemNumber { get; set; }

        /// <summary>
        /// Get/set JobNumber.
        /// </summary>
        public string JobNumber { get; set; }

        /// <summary>
        /// Get/set ServiceFlag.
        /// </summary>
        public Nullable<short> ServiceFlag { get; set; }

        /// <summary>
        /// Get/set Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get/set Text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Get/set StockCode.
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// Get/set Comment1.
        /// </summary>
        public string Comment1 { get; set; }

        /// <summary>
        /// Get/set Comment2.
        /// </summary>
        public string Comment2 { get; set; }

        /// <summary>
        /// Get/set UnitOfSale.
        /// </summary>
        public string UnitOfSale { get; set; }

        /// <summary>
        /// Get/set QtyOrder.
        /// </summary>
        public Nullable<double> QtyOrder { get; set; }

        /// <summary>
        /// Get/set QtyAllocated.
        /// </summary>
        public Nullable<double> QtyAllocated { get; set; }

        /// <summary>
        /// Get/set QtyDelivered.
        /// </summary>
        public Nullable<double> QtyDelivered { get; set; }

        /// <summary>
        /// Get/set QtyDespatch.
        /// </summary>
        public Nullable<double> QtyDespatch { get; set; }

        /// <summary>
        /// Get/set QtyLastDespatch.
        /// </summary>
        public Nullable<double> QtyLastDespatch { get; set; }

        /// <summary>
        /// Get/set DeliveryDate.
        /// </summary>
        public Nullable<DateTime> DeliveryDate { get; set; }

        /// <summary>
        /// Get/set DueDate.
        /// </summary>
        public Nullable<DateTime> DueDate { get; set; }

        /// <summary>
        /// Get/set CreatedDate.
        /// </summary>
        public Nullable<DateTime> CreatedDate { get; set; }

        /// <summary>
        /// Get/set ModifiedDate.
        /// </summary>
        public Nullable<DateTime> ModifiedDate { get; set; }

        /// <summary>
        /// Get/set DeleteRecord.
        /// </summary>
        public bool DeleteRecord { get; set; }

        /// <summary>
        /// Get/set LineTotal.
        /// </summary>
        public decimal LineTotal { get; set; }

        /// <summary>
        /// Get/set UnitSellingPrice.
        /// </summary>
        public decimal UnitSellingPrice { get; set; }

        /// <summary>
        /// Get/set ExtOrderRef.
        /// </summary>
        public string ExtOrderRef { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class BSMSOPItem.
    #endregion BSMSOPItem class.
} // End of namespace Galvavio.Data.Core.DAL
