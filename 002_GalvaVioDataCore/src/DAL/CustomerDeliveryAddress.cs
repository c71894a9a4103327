using System;

namespace Galvavio.Data.Core.DAL
{
    #region CustomerDeliveryAddress class.
    /// <summary>
    /// Entity DAL for CustomerDeliveryAddress.
    /// </summary>
    public class CustomerDeliveryAddress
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
        /// Get/set Name.
        /// </summary>
        public string Name { get; set; }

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
    } // End of class CustomerDeliveryAddress.
    #endregion CustomerDeliveryAddress class.
} // End of namespace Galvavio.Data.Core.DAL
