/*
 * Holds one currency per company with its code, name, number and exchange rate. BaseCurrency and
 * ExchangeRate are nullable, so an unset value is null rather than false or 0.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zCurrency
    {
        public long ID { get; set; }
        public long? Number { get; set; }
        public bool? BaseCurrency { get; set; }
        public decimal? ExchangeRate { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }
}
