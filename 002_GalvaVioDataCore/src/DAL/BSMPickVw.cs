/*
 * Holds one wide pick record carrying the pick line together with its order, customer, delivery,
 * courier, carriage and invoice columns, and has no logic of its own. SOPOrderID and SOPItemID are
 * non-nullable while StockID is nullable, so a row may lack a stock link. Most quantity, money and
 * date columns are nullable and need null checks before arithmetic.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMPickVw
    {
        public long ID { get; set; }
        public long? UserID { get; set; }
        public long SOPOrderID { get; set; }
        public long SOPItemID { get; set; }
        public int OrderNumber { get; set; }
        public short ItemNumber { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// QtyOrder and QtyAllocated are nullable but QtyPicked is not, so a difference such as
        /// QtyOrder - QtyPicked becomes null whenever QtyOrder is null; with QtyOrder 10 and
        /// QtyPicked 4 it gives 6.
        /// </summary>
        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double QtyPicked { get; set; }
        public string JobNumber { get; set; }
        public short? ServiceFlag { get; set; }
        public string Text { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string ExtOrderRef { get; set; }
        public short? OrderTypeCode { get; set; }
        public string OrderOrQuote { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? DespatchDate { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Three five-line address blocks follow, named Address, CAddress and DeliveryAddress; each
        /// line is a separate string, so joining them for display means skipping null or empty
        /// lines.
        /// </summary>
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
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
        /// InvoiceNumber is text while InvoiceNumberNumeric is a nullable int; numeric ordering
        /// only follows from the latter, since as strings "10" sorts before "9".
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
        /// Items, carriage and invoice amounts each come as Net, Tax and Gross nullable doubles;
        /// nothing here computes one from another.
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
        public double? InvoiceNet { get; set; }
        public double? InvoiceTax { get; set; }
        public double? InvoiceGross { get; set; }
        public short? Currency { get; set; }
        public short? CurrencyType { get; set; }
        public string UserName { get; set; }
        public bool Despatched { get; set; }
        public string BatchReference { get; set; }
        public DateTime CreatedDate { get; set; }
        public long? StockID { get; set; }
        /// <summary>
        /// QuantiyToDespatch is a non-nullable double, so an unset value reads as 0 rather than
        /// null.
        /// </summary>
        public double QuantiyToDespatch { get; set; }

    }
}
