namespace Galvavio.Common.DTO
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A sales order shaped like WebSalesOrderDTO but without WebOrderID.
    /// </summary>
    public class zSalesOrderDTO
    {
        public long ID { get; set; }
        public int OrderNumber { get; set; }
        public short? OrderTypeCode { get; set; }
        public string OrderOrQuote { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? DespatchDate { get; set; }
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
        /// InvoiceNumber is carried both as text and in numeric form.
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
        /// Money values are nullable doubles.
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
        public string Printed { get; set; }
        public short? PrintedCode { get; set; }
        public string DunsNumber { get; set; }
        public int? ProjectID { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Named DeleteRecord here, where WebSalesOrderDTO names the same flag Deleted.
        /// </summary>
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }

        /// <summary>
        /// The lines of this order, named OrderLines rather than Lines.
        /// </summary>
        public List<zSalesOrderLineDTO> OrderLines { get; set; }
    }
}
