using System;

namespace Galvavio.Data.Core.DAL
{
    #region ProjectCostType class.
    /// <summary>
    /// Entity DAL for ProjectCostType.
    /// </summary>
    public partial class ProjectCostType
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set CostTypeID.
        /// </summary>
        public long CostTypeID { get; set; }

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
        /// Get/set Deleted.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class ProjectCostType.
    #endregion ProjectCostType class.
} // End of namespace Galvavio.Data.Core.DAL
