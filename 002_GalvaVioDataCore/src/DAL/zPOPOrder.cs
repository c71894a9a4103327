using System;

namespace Galvavio.Data.Core.DAL
{
    #region zPOPOrder class.
    /// <summary>
    /// Entity DAL for zPOPOrder.
    /// </summary>
    public class zPOPOrder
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
        /// Get/set AccountRef.
        /// </summary>
        public string AccountRef { get; set; }

        /// <summary>
        /// Get/set Reference.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Get/set OrderDate.
        /// </summary>
        public Nullable<DateTime> OrderDate { get; set; }

        /// <summary>
        /// Get/set ProjectID.
        /// </summary>
        public Nullable<long> ProjectID { get; set; }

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
    } // End of class zPOPOrder.
    #endregion zPOPOrder class.
} // End of namespace Galvavio.Data.Core.DAL
