using System;

namespace Galvavio.Data.Core.DAL
{
    #region zCustomer class.
    /// <summary>
    /// Entity DAL for zCustomer.
    /// </summary>
    public class zCustomer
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
        /// Get/set CAddress1.
        /// </summary>
        public string CAddress1 { get; set; }

        /// <summary>
        /// Get/set CAddress2.
        /// </summary>
        public string CAddress2 { get; set; }

        /// <summary>
        /// Get/set CAddress3.
        /// </summary>
        public string CAddress3 { get; set; }

        /// <summary>
        /// Get/set CAddress4.
        /// </summary>
        public string CAddress4 { get; set; }

        /// <summary>
        /// Get/set CAddress5.
        /// </summary>
        public string CAddress5 { get; set; }

        /// <summary>
        /// Get/set ContactName.
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Get/set CountryCode.
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Get/set EMail.
        /// </summary>
        public string EMail { get; set; }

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
        /// Get/set AccountOnHold.
        /// </summary>
        public Nullable<short> AccountOnHold { get; set; }

        /// <summary>
        /// Get/set DefaultTaxCode.
        /// </summary>
        public string DefaultTaxCode { get; set; }

        /// <summary>
        /// Get/set PricingRef.
        /// </summary>
        public string PricingRef { get; set; }

        /// <summary>
        /// Get/set DiscountRate.
        /// </summary>
        public Nullable<double> DiscountRate { get; set; }

        /// <summary>
        /// Get/set DiscountType.
        /// </summary>
        public Nullable<short> DiscountType { get; set; }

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
    } // End of class zCustomer.
    #endregion zCustomer class.
} // End of namespace Galvavio.Data.Core.DAL
