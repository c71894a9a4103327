namespace Galvavio.Data.Core.DAL
{
    #region BSMTraceableItemSetting class.
    /// <summary>
    /// Entity DAL for BSMTraceableItemSetting.
    /// </summary>
    public class BSMTraceableItemSetting
    {
        #region Entity Properties

        /// <summary>
        /// Get/set StockID.
        /// </summary>
        public long StockID { get; set; }

        /// <summary>
        /// Get/set StockCode.
        /// </summary>
        public string StockCode { get; set; }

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

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        /// <summary>
        /// Get/set SerialRemoveStart.
        /// </summary>
        public int SerialRemoveStart { get; set; }

        /// <summary>
        /// Get/set SerialRemoveEnd.
        /// </summary>
        public int SerialRemoveEnd { get; set; }

        /// <summary>
        /// Get/set SerialLength.
        /// </summary>
        public int SerialLength { get; set; }

        /// <summary>
        /// Get/set WarrantyLength.
        /// </summary>
        public int WarrantyLength { get; set; }

        /// <summary>
        /// Get/set SerialStartsWith.
        /// </summary>
        public string SerialStartsWith { get; set; }

        #endregion Entity Properties
    } // End of class BSMTraceableItemSetting.
    #endregion BSMTraceableItemSetting class.
} // End of namespace Galvavio.Data.Core.DAL
