using System;

namespace Galvavio.Data.Core.DAL
{
    #region zProjectResourceType class.
    /// <summary>
    /// Entity DAL for zProjectResourceType.
    /// </summary>
    public class zProjectResourceType
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set ResourceTypeID.
        /// </summary>
        public long ResourceTypeID { get; set; }

        /// <summary>
        /// Get/set Reference.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Get/set Name.
        /// </summary>
        public string Name { get; set; }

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
    } // End of class zProjectResourceType.
    #endregion zProjectResourceType class.
} // End of namespace Galvavio.Data.Core.DAL
