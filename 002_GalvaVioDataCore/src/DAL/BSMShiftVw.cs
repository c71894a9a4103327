using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMShiftVw class.
    /// <summary>
    /// Entity DAL for BSMShiftVw.
    /// </summary>
    public class BSMShiftVw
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
        /// Get/set LastUpdated.
        /// </summary>
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Get/set ProjectReference.
        /// </summary>
        public string ProjectReference { get; set; }

        /// <summary>
        /// Get/set ProjectName.
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// Get/set ProjectDescription.
        /// </summary>
        public string ProjectDescription { get; set; }

        /// <summary>
        /// Get/set ProjectStartDate.
        /// </summary>
        public Nullable<System.DateTime> ProjectStartDate { get; set; }

        /// <summary>
        /// Get/set ProjectEndDate.
        /// </summary>
        public Nullable<System.DateTime> ProjectEndDate { get; set; }

        /// <summary>
        /// Get/set ProjectCustomerRef.
        /// </summary>
        public string ProjectCustomerRef { get; set; }

        /// <summary>
        /// Get/set ProjectOrderNumber.
        /// </summary>
        public string ProjectOrderNumber { get; set; }

        /// <summary>
        /// Get/set ProjectAnalysis1.
        /// </summary>
        public string ProjectAnalysis1 { get; set; }

        /// <summary>
        /// Get/set ProjectAnalysis2.
        /// </summary>
        public string ProjectAnalysis2 { get; set; }

        /// <summary>
        /// Get/set ProjectAnalysis3.
        /// </summary>
        public string ProjectAnalysis3 { get; set; }

        /// <summary>
        /// Get/set ProjectAddress1.
        /// </summary>
        public string ProjectAddress1 { get; set; }

        /// <summary>
        /// Get/set ProjectAddress2.
        /// </summary>
        public string ProjectAddress2 { get; set; }

        /// <summary>
        /// Get/set ProjectAddress3.
        /// </summary>
        public string ProjectAddress3 { get; set; }

        /// <summary>
        /// Get/set ProjectAddress4.
        /// </summary>
        public string ProjectAddress4 { get; set; }

        /// <summary>
        /// Get/set ProjectAddress5.
        /// </summary>
        public string ProjectAddress5 { get; set; }

        /// <summary>
        /// Get/set ProjectCostCodeReference.
        /// </summary>
        public string ProjectCostCodeReference { get; set; }

        /// <summary>
        /// Get/set ProjectCostCodeDescription.
        /// </summary>
        public string ProjectCostCodeDescription { get; set; }

        /// <summary>
        /// Get/set ProjectResourceReference.
        /// </summary>
        public string ProjectResourceReference { get; set; }

        /// <summary>
        /// Get/set ProjectResourceName.
        /// </summary>
        public string ProjectResourceName { get; set; }

        /// <summary>
        /// Get/set ProjectResourceUnit.
        /// </summary>
        public string ProjectResourceUnit { get; set; }

        /// <summary>
        /// Get/set ProjectResourceDefaultCostCode.
        /// </summary>
        public Nullable<long> ProjectResourceDefaultCostCode { get; set; }

        /// <summary>
        /// Get/set CurrentRate.
        /// </summary>
        public Nullable<decimal> CurrentRate { get; set; }

        /// <summary>
        /// Get/set UserID.
        /// </summary>
        public Nullable<long> UserID { get; set; }

        #endregion Entity Properties
    } // End of class BSMShiftVw.
    #endregion BSMShiftVw class.
} // End of namespace Galvavio.Data.Core.DAL
