using System;

namespace Galvavio.Data.Core.DAL
{
    #region zPriceList class.
    /// <summary>
    /// Entity DAL for zPriceList.
    /// </summary>
    public class zPriceList
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set PriceListCode.
        /// </summary>
        public string PriceListCode { get; set; }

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
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class zPriceList.
    #endregion zPriceList class.
} // End of namespace Galvavio.Data.Core.DAL
