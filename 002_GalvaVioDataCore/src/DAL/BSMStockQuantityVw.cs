using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMStockQuantityVw class.
    /// <summary>
    /// Entity DAL for BSMStockQuantityVw.
    /// </summary>
    public class BSMStockQuantityVw
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set StockCode.
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// Get/set Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get/set Location.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Get/set SupplierRef.
        /// </summary>
        public string SupplierRef { get; set; }

        /// <summary>
        /// Get/set QtyInStock.
        /// </summary>
        public Nullable<double> QtyInStock { get; set; }

        /// <summary>
        /// Get/set QtyOnOrder.
        /// </summary>
        public double QtyOnOrder { get; set; }

        /// <summary>
        /// Get/set QtyAllocated.
        /// </summary>
        public Nullable<double> QtyAllocated { get; set; }

        /// <summary>
        /// Get/set SalesPrice.
        /// </summary>
        public Nullable<double> SalesPrice { get; set; }

        /// <summary>
        /// Get/set AverageCostPrice.
        /// </summary>
        public double AverageCostPrice { get; set; }

        /// <summary>
        /// Get/set UnitOfSale.
        /// </summary>
        public string UnitOfSale { get; set; }

        /// <summary>
        /// Get/set LotTracked.
        /// </summary>
        public bool LotTracked { get; set; }

        /// <summary>
        /// Get/set SerialTracked.
        /// </summary>
        public bool SerialTracked { get; set; }

        /// <summary>
        /// Get/set ExpiryDate.
        /// </summary>
        public bool ExpiryDate { get; set; }

        /// <summary>
        /// Get/set TrackOnDespatch.
        /// </summary>
        public bool TrackOnDespatch { get; set; }

        /// <summary>
        /// Get/set TrackOnReceipt.
        /// </summary>
        public bool TrackOnReceipt { get; set; }

        /// <summary>
        /// Get/set MixedProduct.
        /// </summary>
        public bool MixedProduct { get; set; }

        #endregion Entity Properties
    } // End of class BSMStockQuantityVw.
    #endregion BSMStockQuantityVw class.
} // End of namespace Galvavio.Data.Core.DAL
