using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMShift class.
    /// <summary>
    /// Entity DAL for BSMShift.
    /// </summary>
    public class BSMShift
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set ProjectID.
        /// </summary>
        public long ProjectID { get; set; }

        /// <summary>
        /// Get/set ProjectCostCodeID.
        /// </summary>
        public long ProjectCostCodeID { get; set; }

        /// <summary>
        /// Get/set ProjectResourceID.
        /// </summary>
        public long ProjectResourceID { get; set; }

        /// <summary>
        /// Get/set ProjectReference.
        /// </summary>
        public string ProjectReference { get; set; }

        /// <summary>
        /// Get/set ProjectCostCodeReference.
        /// </summary>
        public string ProjectCostCodeReference { get; set; }

        /// <summary>
        /// Get/set ProjectResourceReference.
        /// </summary>
        public string ProjectResourceReference { get; set; }

        /// <summary>
        /// Get/set ProjectResourceRate.
        /// </summary>
        public decimal ProjectResourceRate { get; set; }

        /// <summary>
        /// Get/set StartDateTime.
        /// </summary>
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// Get/set EndDateTime.
        /// </summary>
        public Nullable<DateTime> EndDateTime { get; set; }

        /// <summary>
        /// Get/set Notes.
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Get/set Posted.
        /// </summary>
        public bool Posted { get; set; }

        /// <summary>
        /// Get/set Deleted.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Get/set LastUpdated.
        /// </summary>
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class BSMShift.
    #endregion BSMShift class.
} // End of namespace Galvavio.Data.Core.DAL
