using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMTraceableItem class.
    /// <summary>
    /// Entity DAL for BSMTraceableItem.
    /// </summary>
    public class BSMTraceableItem
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set StockID.
        /// </summary>
        public long StockID { get; set; }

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
        /// Get/set Deleted.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        /// <summary>
        /// Get/set AllocatedQty.
        /// </summary>
        public decimal AllocatedQty { get; set; }

        /// <summary>
        /// Get/set QuantityOut.
        /// </summary>
        public decimal QuantityOut { get; set; }

        #endregion Entity Properties
    } // End of class BSMTraceableItem.
    #endregion BSMTraceableItem class.
} // End of namespace Galvavio.Data.Core.DAL
