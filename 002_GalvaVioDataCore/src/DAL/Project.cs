using System;

namespace Galvavio.Data.Core.DAL
{
    #region Project class.
    /// <summary>
    /// Entity DAL for Project.
    /// </summary>
    public partial class Project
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
        /// Get/set Reference.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Get/set Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get/set Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get/set CustomerRef.
        /// </summary>
        public string CustomerRef { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Get/set StartDate.
        /// </summary>
        public Nullable<DateTime> StartDate { get; set; }

        /// <summary>
        /// Get/set EndDate.
        /// </summary>
        public Nullable<DateTime> EndDate { get; set; }

        /// <summary>
        /// Get/set Address1.
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Get/set Address2.
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Get/set Address3.
        /// </summary>
        public string Address3 { get; set; }

        /// <summary>
        /// Get/set Address4.
        /// </summary>
        public string Address4 { get; set; }

        /// <summary>
        /// Get/set Address5.
        /// </summary>
        public string Address5 { get; set; }

        /// <summary>
        /// Get/set Analysis1.
        /// </summary>
        public string Analysis1 { get; set; }

        /// <summary>
        /// Get/set Analysis2.
        /// </summary>
        public string Analysis2 { get; set; }

        /// <summary>
        /// Get/set Analysis3.
        /// </summary>
        public string Analysis3 { get; set; }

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
    } // End of class Project.
    #endregion Project class.
} // End of namespace Galvavio.Data.Core.DAL
