/*
 * Holds one invoice header per company, with its order, GDN and account references as strings and
 * its net, tax and gross amounts as nullable decimals. The class neither computes the gross from
 * net plus tax nor checks it.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zInvoice
    {
        public long ID { get; set; }
        public long? OrderType { get; set; }
        public long? CustomerID { get; set; }
        public long? CurrencyID { get; set; }
        public string Currency { get; set; }
        public string InvoiceNumber { get; set; }
        public string OrderNumber { get; set; }
        public string GDNNumber { get; set; }
        public string InvoiceCredit { get; set; }
        public string AccountRef { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public decimal? NetAmount { get; set; }
        public decimal? TaxAmount { get; set; }
        public decimal? GrossAmount { get; set; }
        public string TakenBy { get; set; }
        /// <summary>
        /// Deleted is a bool?, while DeleteRecord below is a plain bool, so they are two separate
        /// flags and either can be set without the other.
        /// </summary>
        public bool? Deleted { get; set; }
        public bool? Printed { get; set; }
        public bool? Posted { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }
}
