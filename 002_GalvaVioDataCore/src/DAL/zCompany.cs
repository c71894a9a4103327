using System;

namespace Galvavio.Data.Core.DAL
{
    #region zCompany class.
    /// <summary>
    /// Entity DAL for zCompany.
    /// </summary>
    public class zCompany
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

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
        /// Get/set StartMonth.
        /// </summary>
        public Nullable<short> StartMonth { get; set; }

        /// <summary>
        /// Get/set FinancialYear.
        /// </summary>
        public Nullable<short> FinancialYear { get; set; }

        /// <summary>
        /// Get/set AllowNegativeStock.
        /// </summary>
        public Nullable<short> AllowNegativeStock { get; set; }

        /// <summary>
        /// Get/set RecordCreatedDate.
        /// </summary>
        public Nullable<DateTime> RecordCreatedDate { get; set; }

        /// <summary>
        /// Get/set RecordModifiedDate.
        /// </summary>
        public Nullable<DateTime> RecordModifiedDate { get; set; }

        /// <summary>
        /// Get/set BaseCurrency.
        /// </summary>
        public int BaseCurrency { get; set; }

        /// <summary>
        /// Get/set Telephone1.
        /// </summary>
        public string Telephone1 { get; set; }

        /// <summary>
        /// Get/set Telephone2.
        /// </summary>
        public string Telephone2 { get; set; }

        /// <summary>
        /// Get/set VatRegNumber.
        /// </summary>
        public string VatRegNumber { get; set; }

        /// <summary>
        /// Get/set AllCustomers.
        /// </summary>
        public bool AllCustomers { get; set; }

        /// <summary>
        /// Get/set PriceListPrices.
        /// </summary>
        public bool PriceListPrices { get; set; }

        /// <summary>
        /// Get/set SpecialPrices.
        /// </summary>
        public bool SpecialPrices { get; set; }

        /// <summary>
        /// Get/set DiscountByUnitPrice.
        /// </summary>
        public bool DiscountByUnitPrice { get; set; }

        /// <summary>
        /// Get/set Fax.
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Get/set CountryCode.
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Get/set SalesTerms.
        /// </summary>
        public string SalesTerms { get; set; }

        /// <summary>
        /// Get/set ValueDiscount.
        /// </summary>
        public bool ValueDiscount { get; set; }

        /// <summary>
        /// Get/set SalesDisc1.
        /// </summary>
        public Nullable<decimal> SalesDisc1 { get; set; }

        /// <summary>
        /// Get/set SalesDisc2.
        /// </summary>
        public Nullable<decimal> SalesDisc2 { get; set; }

        /// <summary>
        /// Get/set SalesDisc3.
        /// </summary>
        public Nullable<decimal> SalesDisc3 { get; set; }

        /// <summary>
        /// Get/set SalesDisc4.
        /// </summary>
        public Nullable<decimal> SalesDisc4 { get; set; }

        /// <summary>
        /// Get/set SalesDisc5.
        /// </summary>
        public Nullable<decimal> SalesDisc5 { get; set; }

        /// <summary>
        /// Get/set SalesDisc6.
        /// </summary>
        public Nullable<decimal> SalesDisc6 { get; set; }

        /// <summary>
        /// Get/set SalesDisc7.
        /// </summary>
        public Nullable<decimal> SalesDisc7 { get; set; }

        /// <summary>
        /// Get/set SalesDisc8.
        /// </summary>
        public Nullable<decimal> SalesDisc8 { get; set; }

        /// <summary>
        /// Get/set SalesDisc9.
        /// </summary>
        public Nullable<decimal> SalesDisc9 { get; set; }

        /// <summary>
        /// Get/set SalesDisc10.
        /// </summary>
        public Nullable<decimal> SalesDisc10 { get; set; }

        /// <summary>
        /// Get/set SalesSold1.
        /// </summary>
        public Nullable<decimal> SalesSold1 { get; set; }

        /// <summary>
        /// Get/set SalesSold2.
        /// </summary>
        public Nullable<decimal> SalesSold2 { get; set; }

        /// <summary>
        /// Get/set SalesSold3.
        /// </summary>
        public Nullable<decimal> SalesSold3 { get; set; }

        /// <summary>
        /// Get/set SalesSold4.
        /// </summary>
        public Nullable<decimal> SalesSold4 { get; set; }

        /// <summary>
        /// Get/set SalesSold5.
        /// </summary>
        public Nullable<decimal> SalesSold5 { get; set; }

        /// <summary>
        /// Get/set SalesSold6.
        /// </summary>
        public Nullable<decimal> SalesSold6 { get; set; }

        /// <summary>
        /// Get/set SalesSold7.
        /// </summary>
        public Nullable<decimal> SalesSold7 { get; set; }

        /// <summary>
        /// Get/set SalesSold8.
        /// </summary>
        public Nullable<decimal> SalesSold8 { get; set; }

        /// <summary>
        /// Get/set SalesSold9.
        /// </summary>
        public Nullable<decimal> SalesSold9 { get; set; }

        /// <summary>
        /// Get/set SalesSold10.
        /// </summary>
        public Nullable<decimal> SalesSold10 { get; set; }

        /// <summary>
        /// Get/set email.
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// Get/set www.
        /// </summary>
        public string www { get; set; }

        #endregion Entity Properties
    } // End of class zCompany.
    #endregion zCompany class.
} // End of namespace Galvavio.Data.Core.DAL
