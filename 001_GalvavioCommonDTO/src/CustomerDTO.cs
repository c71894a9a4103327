/*
 * Extends the compact customer record (ID, AccountRef, Name) with the full account columns, so
 * code that takes a CustomerCompactDTO also accepts this one.
 */
using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A customer account, the columns of the Customer entity.
    /// </summary>
    public class CustomerDTO : CustomerCompactDTO
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        /// <summary>
        /// A second set of five address lines, kept apart from Address1 to Address5.
        /// </summary>
        public string CAddress1 { get; set; }
        public string CAddress2 { get; set; }
        public string CAddress3 { get; set; }
        public string CAddress4 { get; set; }
        public string CAddress5 { get; set; }
        public string ContactName { get; set; }
        public string CountryCode { get; set; }
        public string EMail { get; set; }
        public string Analysis1 { get; set; }
        public string Analysis2 { get; set; }
        public string Analysis3 { get; set; }
        /// <summary>
        /// A nullable short rather than a bool, so callers compare numbers and must allow for null.
        /// </summary>
        public short? AccountOnHold { get; set; }
        public string DefaultTaxCode { get; set; }
        public string PricingRef { get; set; }
        public double? DiscountRate { get; set; }
        public short? DiscountType { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// A plain bool, unlike the nullable dates above, so an unset value reads as false.
        /// </summary>
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
