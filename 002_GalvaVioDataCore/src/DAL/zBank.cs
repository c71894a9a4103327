using System;

namespace Galvavio.Data.Core.DAL
{
    #region zBank class.
    /// <summary>
    /// Entity DAL for zBank.
    /// </summary>
    public class zBank
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set AccountRef.
        /// </summary>
        public string AccountRef { get; set; }

        /// <summary>
        /// Get/set AccountName.
        /// </summary>
        public string AccountName { get; set; }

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
    } // End of class zBank.
    #endregion zBank class.
} // End of namespace Galvavio.Data.Core.DAL
