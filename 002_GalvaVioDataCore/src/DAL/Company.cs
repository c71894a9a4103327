/*
 * Holds the settings and contact details of one company: address lines, start month and financial
 * year, currency, phones, fax, VAT number, country, sales terms, email and web address, plus
 * pricing switches and two ten-slot discount tables. Every member is a public get/set
 * auto-property, so defaults come from the language: false for the bools, 0 for BaseCurrency and
 * null for the strings and nullable values. ID is a long while CompanyID is a string; the other
 * classes here carry that string CompanyID rather than the long ID.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class Company
    {
        public long ID { get; set; }
        public string CompanyID { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        public Nullable<short> StartMonth { get; set; }
        public Nullable<short> FinancialYear { get; set; }
        /// <summary>
        /// AllowNegativeStock is a nullable short, not a bool, so callers must choose how to read
        /// 0, non-zero and null.
        /// </summary>
        public Nullable<short> AllowNegativeStock { get; set; }
        public Nullable<System.DateTime> RecordCreatedDate { get; set; }
        public Nullable<System.DateTime> RecordModifiedDate { get; set; }
        /// <summary>
        /// BaseCurrency is a non-nullable int here, while Currency.BaseCurrency is a nullable bool
        /// on each currency row; nothing here keeps the two in agreement.
        /// </summary>
        public int BaseCurrency { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public string VatRegNumber { get; set; }
        public bool AllCustomers { get; set; }
        public bool PriceListPrices { get; set; }
        public bool SpecialPrices { get; set; }
        public bool DiscountByUnitPrice { get; set; }
        public string Fax { get; set; }
        public string CountryCode { get; set; }
        public string SalesTerms { get; set; }
        public bool ValueDiscount { get; set; }
        /// <summary>
        /// SalesDisc1 to SalesDisc10 and SalesSold1 to SalesSold10 are twenty independent nullable
        /// decimals; no ordering or pairing between them is enforced here.
        /// </summary>
        public Nullable<decimal> SalesDisc1 { get; set; }
        public Nullable<decimal> SalesDisc2 { get; set; }
        public Nullable<decimal> SalesDisc3 { get; set; }
        public Nullable<decimal> SalesDisc4 { get; set; }
        public Nullable<decimal> SalesDisc5 { get; set; }
        public Nullable<decimal> SalesDisc6 { get; set; }
        public Nullable<decimal> SalesDisc7 { get; set; }
        public Nullable<decimal> SalesDisc8 { get; set; }
        public Nullable<decimal> SalesDisc9 { get; set; }
        public Nullable<decimal> SalesDisc10 { get; set; }
        public Nullable<decimal> SalesSold1 { get; set; }
        public Nullable<decimal> SalesSold2 { get; set; }
        public Nullable<decimal> SalesSold3 { get; set; }
        public Nullable<decimal> SalesSold4 { get; set; }
        public Nullable<decimal> SalesSold5 { get; set; }
        public Nullable<decimal> SalesSold6 { get; set; }
        public Nullable<decimal> SalesSold7 { get; set; }
        public Nullable<decimal> SalesSold8 { get; set; }
        public Nullable<decimal> SalesSold9 { get; set; }
        public Nullable<decimal> SalesSold10 { get; set; }
        public string email { get; set; }
        public string www { get; set; }
    }
}
