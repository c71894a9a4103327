using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMTraceableTransaction class.
    /// <summary>
    /// Entity DAL for BSMTraceableTransaction.
    /// </summary>
    public class BSMTraceableTransaction
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set BSMTransactionID.
        /// </summary>
        public long BSMTransactionID { get; set; }

        /// <summary>
        /// Get/set BSMTraceableItemID.
        /// </summary>
        public Nullable<long> BSMTraceableItemID { get; set; }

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
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class BSMTraceableTransaction.
    #endregion BSMTraceableTransaction class.
} // End of namespace Galvavio.Data.Core.DAL
