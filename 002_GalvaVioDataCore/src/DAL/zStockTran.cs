/*
 * Holds one stock transaction: transaction number, stock code, type, date, references, details,
 * quantities and prices, GDN and GRN numbers, audit dates and a company key. Most numeric values
 * are nullable decimals, and the class computes nothing.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zStockTran
    {
        public long ID {  get; set; }
        public long TranNumber {  get; set; }
        public string StockCode {  get; set; }
        public string Type {  get; set; }
        public Nullable<System.DateTime> Date {  get; set; }
        public string Reference {  get; set; }
        /// <summary>
        /// Typed as a string despite its name, so numeric comparisons need parsing first.
        /// </summary>
        public string Reference_Numeric {  get; set; }
        public string Details {  get; set; }
        public Nullable<decimal> Quantity {  get; set; }
        public Nullable<decimal> CostPrice {  get; set; }
        public Nullable<decimal> SalesPrice {  get; set; }
        public Nullable<decimal> QtyUsed {  get; set; }
        /// <summary>
        /// ISPReference is a nullable decimal, unlike the string references above.
        /// </summary>
        public Nullable<decimal> ISPReference {  get; set; }
        /// <summary>
        /// GDNNumber and GRNNumber are nullable longs that hold null when the transaction has no
        /// such number.
        /// </summary>
        public Nullable<long> GDNNumber {  get; set; }
        public Nullable<long> GRNNumber {  get; set; }
        public Nullable<System.DateTime> CreatedDate {  get; set; }
        public Nullable<System.DateTime> ModifiedDate {  get; set; }
        public bool DeleteRecord {  get; set; }
        public string CompanyID { get; set; }
    }
}
