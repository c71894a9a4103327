using System;

namespace Galvavio.Data.Core.DAL
{
    #region PriceList class.
    /// <summary>
    /// Entity DAL for PriceList.
    /// </summary>
    public partial class PriceList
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
        /// Get/set Deleted.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class PriceList.
    #endregion PriceList class.
} // End of namespace Galvavio.Data.Core.DAL
