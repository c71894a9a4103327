using System;

namespace Galvavio.Data.Core.DAL
{
    #region POPOrder class.
    /// <summary>
    /// Entity DAL for POPOrder.
    /// </summary>
    public partial class POPOrder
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
        /// Get/set Deleted.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class POPOrder.
    #endregion POPOrder class.
} // End of namespace Galvavio.Data.Core.DAL
