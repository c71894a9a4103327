/*
 * Carries an invoice header and, in two lists, its item lines and VAT summary; header fields other
 * than ID are nullable, so a missing column value stays null instead of defaulting.
 */
using System;
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// An invoice from InvoiceVw with its lines and VAT summary; also the data source of the
    /// "Invoice" report layout.
    /// </summary>
    public class InvoiceVwDTO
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
        /// <summary>
        /// Net, tax and gross are carried as given; nothing here checks that net plus tax equals
        /// gross.
        /// </summary>
        public decimal? NetAmount { get; set; }
        public decimal? TaxAmount { get; set; }
        public decimal? GrossAmount { get; set; }
        public string TakenBy { get; set; }
        public bool? Printed { get; set; }
        public bool? Posted { get; set; }

        /// <summary>
        /// Both lists start null and must be assigned before they are iterated.
        /// </summary>
        public List<InvoiceItemVwDTO> InvoiceItems { get; set; }
        public List<InvoiceVatVwDTO> InvoiceVatSummary { get; set; }
    }
}
