/*
 * Describes one currency with its number, code, name, exchange rate, base-currency flag, created
 * and modified times, Deleted flag and CompanyID.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class Currency
    {
        public long ID { get; set; }
        public Nullable<long> Number { get; set; }
        public Nullable<bool> BaseCurrency { get; set; }
        /// <summary>
        /// ExchangeRate is nullable, so a row may carry no rate at all.
        /// </summary>
        public Nullable<decimal> ExchangeRate { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
