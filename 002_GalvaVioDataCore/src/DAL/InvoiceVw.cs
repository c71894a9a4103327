using System;

namespace Galvavio.Data.Core.DAL
{
    #region InvoiceVw class.
    /// <summary>
    /// Entity DAL for InvoiceVw.
    /// </summary>
    public partial class InvoiceVw
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set OrderType.
        /// </summary>
        public Nullable<long> OrderType { get; set; }

        /// <summary>
        /// Get/set CustomerID.
        /// </summary>
        public Nullable<long> CustomerID { get; set; }

        /// <summary>
        /// Get/set CurrencyID.
        /// </summary>
        public Nullable<long> CurrencyID { get; set; }

        /// <summary>
        /// Get/set Currency.
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Get/set InvoiceNumber.
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Get/set GDNNumber.
        /// </summary>
        public string GDNNumber { get; set; }

        /// <summary>
        /// Get/set InvoiceCredit.
        /// </summary>
        public string InvoiceCredit { get; set; }

        /// <summary>
        /// Get/set AccountRef.
        /// </summary>
        public string AccountRef { get; set; }

        /// <summary>
        /// Get/set InvoiceDate.
        /// </summary>
        public Nullable<DateTime> InvoiceDate { get; set; }

        /// <summary>
        /// Get/set NetAmount.
        /// </summary>
        public Nullable<decimal> NetAmount { get; set; }

        /// <summary>
        /// Get/set TaxAmount.
        /// </summary>
        public Nullable<decimal> TaxAmount { get; set; }

        /// <summary>
        /// Get/set GrossAmount.
        /// </summary>
        public Nullable<decimal> GrossAmount { get; set; }

        /// <summary>
        /// Get/set TakenBy.
        /// </summary>
        public string TakenBy { get; set; }

        /// <summary>
        /// Get/set Printed.
        /// </summary>
        public Nullable<bool> Printed { get; set; }

        /// <summary>
        /// Get/set Posted.
        /// </summary>
        public Nullable<bool> Posted { get; set; }

        #endregion Entity Properties
    } // End of class InvoiceVw.
    #endregion InvoiceVw class.
} // End of namespace Galvavio.Data.Core.DAL
