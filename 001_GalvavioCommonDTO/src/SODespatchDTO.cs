/*
 * Carries one sales order's header for despatch: account, status, line counts, delivery and
 * invoice addresses, totals and tracking flags. Most value fields are nullable, so an unset value
 * stays null rather than zero. The class only stores values and computes nothing.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SODespatchDTO
    {
        public long ID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public System.Nullable<System.DateTime> OrderDate { get; set; }
        public Nullable<short> DespatchStatusCode { get; set; }
        public Nullable<int> NoOfLines { get; set; }
        /// <summary>
        /// LinesToDespatch is a plain int and defaults to 0, while NoOfLines and LinesToPick are
        /// nullable, so a missing count reads as null only for those two.
        /// </summary>
        public int LinesToDespatch { get; set; }
        public Nullable<int> LinesToPick { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryAddress3 { get; set; }
        public string DeliveryAddress4 { get; set; }
        public string DeliveryAddress5 { get; set; }
        public string VatRegNumber { get; set; }
        /// <summary>
        /// The invoice number is held both as text and as a nullable int, and nothing here keeps
        /// the two in step.
        /// </summary>
        public string InvoiceNumber { get; set; }
        public Nullable<int> InvoiceNumberNumeric { get; set; }
        public string ContactName { get; set; }
        public string TakenBy { get; set; }
        public string CustomerOrderNumber { get; set; }
        public string CustomerTelephone { get; set; }
        public string Notes1 { get; set; }
        public string Notes2 { get; set; }
        public string Notes3 { get; set; }
        public Nullable<double> CustomerDiscountRate { get; set; }
        /// <summary>
        /// Items totals and invoice totals are separate nullable doubles, and none is derived from
        /// another in this class.
        /// </summary>
        public Nullable<double> ItemsNet { get; set; }
        public Nullable<double> ItemsTax { get; set; }
        public Nullable<double> ItemsGross { get; set; }
        public Nullable<double> InvoiceNet { get; set; }
        public Nullable<double> InvoiceTax { get; set; }
        public Nullable<double> InvoiceGross { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        public Nullable<System.Boolean> Tracked { get; set; }
        public Nullable<System.Boolean> RequiresAttention { get; set; }
        public Nullable<DateTime> OrderModified { get; set; }
    }
}
