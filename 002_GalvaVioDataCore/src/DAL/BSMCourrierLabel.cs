using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMCourrierLabel class.
    /// <summary>
    /// Entity DAL for BSMCourrierLabel.
    /// </summary>
    public class BSMCourrierLabel
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set SOPOrderID.
        /// </summary>
        public long SOPOrderID { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// Get/set BatchReference.
        /// </summary>
        public string BatchReference { get; set; }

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
        /// Get/set CountryCode.
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Get/set ContactName.
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Get/set ContactNumber.
        /// </summary>
        public string ContactNumber { get; set; }

        /// <summary>
        /// Get/set ContactEmail.
        /// </summary>
        public string ContactEmail { get; set; }

        /// <summary>
        /// Get/set CustomerOrderNumber.
        /// </summary>
        public string CustomerOrderNumber { get; set; }

        /// <summary>
        /// Get/set ServiceCode.
        /// </summary>
        public string ServiceCode { get; set; }

        /// <summary>
        /// Get/set NumberOfParcels.
        /// </summary>
        public int NumberOfParcels { get; set; }

        /// <summary>
        /// Get/set Printed.
        /// </summary>
        public bool Printed { get; set; }

        /// <summary>
        /// Get/set PrintedDate.
        /// </summary>
        public Nullable<DateTime> PrintedDate { get; set; }

        /// <summary>
        /// Get/set CreatedDate.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Get/set Deleted.
        /// </summary>
        public bool Deleted { get; set; }

        #endregion Entity Properties
    } // End of class BSMCourrierLabel.
    #endregion BSMCourrierLabel class.
} // End of namespace Galvavio.Data.Core.DAL
