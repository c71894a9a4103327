/*
 * Holds one tax code, with a text code, numeric identifier, description, rate, several short-typed
 * settings, a related code and rate, a delete marker and a company key.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zTaxCode
    {
        public long ID {  get; set; }
        public string TaxCode {  get; set; }
        public Nullable<short> TaxCodeID {  get; set; }
        public string Description {  get; set; }
        /// <summary>
        /// TaxRate and RelatedRate are nullable doubles, so applying them to decimal amounts
        /// elsewhere needs a cast and a null check.
        /// </summary>
        public Nullable<double> TaxRate {  get; set; }
        /// <summary>
        /// These settings are nullable shorts rather than bools, so readers must compare them
        /// against numbers and handle null.
        /// </summary>
        public Nullable<short> VatInclude {  get; set; }
        public Nullable<short> EuroSales {  get; set; }
        public Nullable<short> EuroPurchase {  get; set; }
        public Nullable<short> RelatedCode {  get; set; }
        public Nullable<double> RelatedRate {  get; set; }
        public Nullable<short> ISReversedCharge {  get; set; }
        public bool DeleteRecord {  get; set; }
        public string CompanyID { get; set; }
    }
}
