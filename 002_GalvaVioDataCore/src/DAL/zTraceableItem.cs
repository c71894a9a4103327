using System;

namespace Galvavio.Data.Core.DAL
{
    #region zTraceableItem class.
    /// <summary>
    /// Entity DAL for zTraceableItem.
    /// </summary>
    public class zTraceableItem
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
        public Nullable<DateTime> ExpiryDate { get; set; }

        /// <summary>
        /// Get/set DeleteRecord.
        /// </summary>
        public bool DeleteRecord { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class zTraceableItem.
    #endregion zTraceableItem class.
} // End of namespace Galvavio.Data.Core.DAL
