/*
 * Holds one Invoice header row as public auto-properties with no behaviour. CustomerID and
 * CurrencyID are nullable longs, and Currency and AccountRef are stored strings beside them;
 * nothing here looks up or checks one against the other.
 */
using System;




namespace Galvavio.Data.Core.DAL
{
    public partial class Invoice
    {
        public long ID { get; set; }
        public Nullable<long> OrderType { get; set; }
        public Nullable<long> CustomerID { get; set; }
        public Nullable<long> CurrencyID { get; set; }
        public string Currency { get; set; }
        public string InvoiceNumber { get; set; }
        public string OrderNumber { get; set; }
        public string GDNNumber { get; set; }
        public string InvoiceCredit { get; set; }
        public string AccountRef { get; set; }
        public Nullable<DateTime> InvoiceDate { get; set; }
        /// <summary>
        /// These amounts are decimal, whereas CustomerTransactions uses double, so moving values
        /// between the two needs an explicit cast. GrossAmount is not computed from NetAmount and
        /// TaxAmount.
        /// </summary>
        public Nullable<decimal> NetAmount { get; set; }
        public Nullable<decimal> TaxAmount { get; set; }
        public Nullable<decimal> GrossAmount { get; set; }
        public string TakenBy { get; set; }
        public Nullable<bool> Printed { get; set; }
        public Nullable<bool> Posted { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Deleted is a non-nullable bool and reads false on a new invoice, while Printed and
        /// Posted are nullable and read null until set.
        /// </summary>
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }

    }
}
