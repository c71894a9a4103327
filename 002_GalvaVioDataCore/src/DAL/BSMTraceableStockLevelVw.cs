using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMTraceableStockLevelVw class.
    /// <summary>
    /// Entity DAL for BSMTraceableStockLevelVw.
    /// </summary>
    public class BSMTraceableStockLevelVw
    {
        #region Entity Properties

        /// <summary>
        /// Get/set StockCode.
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// Get/set Quantity.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Get/set LotNumber.
        /// </summary>
        public string LotNumber { get; set; }

        /// <summary>
        /// Get/set SerialNumber.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Get/set ExpiryDate.
        /// </summary>
        public Nullable<System.DateTime> ExpiryDate { get; set; }

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set StockID.
        /// </summary>
        public long StockID { get; set; }

        /// <summary>
        /// Get/set Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get/set StockCategory.
        /// </summary>
        public Nullable<short> StockCategory { get; set; }

        /// <summary>
        /// Get/set StockCategoryName.
        /// </summary>
        public string StockCategoryName { get; set; }

        /// <summary>
        /// Get/set Deleted.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Get/set DaysRemaining.
        /// </summary>
        public int DaysRemaining { get; set; }

        /// <summary>
        /// Get/set AverageCostPrice.
        /// </summary>
        public Nullable<double> AverageCostPrice { get; set; }

        /// <summary>
        /// Get/set SalesPrice.
        /// </summary>
        public Nullable<double> SalesPrice { get; set; }

        /// <summary>
        /// Get/set DeptName.
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// Get/set WebCategory1.
        /// </summary>
        public string WebCategory1 { get; set; }

        /// <summary>
        /// Get/set WebCategory2.
        /// </summary>
        public string WebCategory2 { get; set; }

        /// <summary>
        /// Get/set WebCategory3.
        /// </summary>
        public string WebCategory3 { get; set; }

        /// <summary>
        /// Get/set WebPublish.
        /// </summary>
        public Nullable<short> WebPublish { get; set; }

        #endregion Entity Properties
    } // End of class BSMTraceableStockLevelVw.
    #endregion BSMTraceableStockLevelVw class.
} // End of namespace Galvavio.Data.Core.DAL
