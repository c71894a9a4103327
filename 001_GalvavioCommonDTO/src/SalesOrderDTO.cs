/*
 * Carries one sales order header as flat properties with no logic; several values come as a code
 * and its text (AllocatedStatusCode and AllocatedStatus, DespatchStatusCode and DespatchStatus,
 * PrintedCode and Printed), and nothing here keeps each pair in step.
 */
namespace Galvavio.Common.DTO
{
    using System;

    /// <summary>
    /// A sales order header with customer, delivery, invoice, carriage and totals; the base of
    /// zSalesOrderDTO and WebSalesOrderDTO.
    /// </summary>
    public class SalesOrderDTO
    {
        public long ID { get; set; }
        public int OrderNumber { get; set; }
        /// <summary>
        /// The order type is held as a number here and as text in OrderOrQuote; changing one leaves
        /// the other as it was.
        /// </summary>
        public short? OrderTypeCode { get; set; }
        public string OrderOrQuote { get; set; }
        public DateTime? OrderDate { get; set; }
        public short? AllocatedStatusCode { get; set; }
        public string AllocatedStatus { get; set; }
        public short? DespatchStatusCode { get; set; }
        public string DespatchStatus { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        /// <summary>
        /// A second set of five address lines, apart from both Address1 to Address5 and the
        /// Delivery lines below.
        /// </summary>
        public string CAddress1 { get; set; }
        public string CAddress2 { get; set; }
        public string CAddress3 { get; set; }
        public string CAddress4 { get; set; }
        public string CAddress5 { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryAddress3 { get; set; }
        public string DeliveryAddress4 { get; set; }
        public string DeliveryAddress5 { get; set; }
        public string VatRegNumber { get; set; }
        /// <summary>
        /// The invoice number is held twice, as text and as a nullable int; nothing here derives
        /// one from the other.
        /// </summary>
        public string InvoiceNumber { get; set; }
        public int? InvoiceNumberNumeric { get; set; }
        public string ContactName { get; set; }
        public string TakenBy { get; set; }
        public string CustomerOrderNumber { get; set; }
        public string CustomerTelephone { get; set; }
        public string Notes1 { get; set; }
        public string Notes2 { get; set; }
        public string Notes3 { get; set; }
        public double? CustomerDiscountRate { get; set; }
        /// <summary>
        /// Amounts are double?, so sums can show binary rounding: 0.1 + 0.2 gives
        /// 0.30000000000000004, so round before comparing totals.
        /// </summary>
        public double? ItemsNet { get; set; }
        public double? ItemsTax { get; set; }
        public double? ItemsGross { get; set; }
        public short? CourierNumber { get; set; }
        public string CourierName { get; set; }
        public string Consignment { get; set; }
        public string CarriageNominalCode { get; set; }
        public string CarriageTaxCode { get; set; }
        public short? CarriageDeptNumber { get; set; }
        public string CarriageDeptName { get; set; }
        public double? CarriageNet { get; set; }
        public double? CarriageTax { get; set; }
        public double? CarriageGross { get; set; }
        /// <summary>
        /// No code here adds ItemsNet and CarriageNet into InvoiceNet; the totals are carried as
        /// given.
        /// </summary>
        public double? InvoiceNet { get; set; }
        public double? InvoiceTax { get; set; }
        public double? InvoiceGross { get; set; }
        public short? Currency { get; set; }
        public short? CurrencyType { get; set; }
        public string Printed { get; set; }
        public short? PrintedCode { get; set; }
        public string DunsNumber { get; set; }
        /// <summary>
        /// An int?, while ProjectDTO.ProjectID is a long, so copying from there needs an explicit
        /// cast.
        /// </summary>
        public int? ProjectID { get; set; }
    }
}
