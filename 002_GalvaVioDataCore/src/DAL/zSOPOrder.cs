using System;

namespace Galvavio.Data.Core.DAL
{
    #region zSOPOrder class.
    /// <summary>
    /// Entity DAL for zSOPOrder.
    /// </summary>
    public class zSOPOrder
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// Get/set OrderTypeCode.
        /// </summary>
        public Nullable<short> OrderTypeCode { get; set; }

        /// <summary>
        /// Get/set OrderOrQuote.
        /// </summary>
        public string OrderOrQuote { get; set; }

        /// <summary>
        /// Get/set OrderDate.
        /// </summary>
        public Nullable<DateTime> OrderDate { get; set; }

        /// <summary>
        /// Get/set DespatchDate.
        /// </summary>
        public Nullable<DateTime> DespatchDate { get; set; }

        /// <summary>
        /// Get/set AllocatedStatusCode.
        /// </summary>
        public Nullable<short> AllocatedStatusCode { get; set; }

        /// <summary>
        /// Get/set AllocatedStatus.
        /// </summary>
        public string AllocatedStatus { get; set; }

        /// <summary>
        /// Get/set DespatchStatusCode.
        /// </summary>
        public Nullable<short> DespatchStatusCode { get; set; }

        /// <summary>
        /// Get/set DespatchStatus.
        /// </summary>
        public string DespatchStatus { get; set; }

        /// <summary>
        /// Get/set AccountRef.
        /// </summary>
        public string AccountRef { get; set; }

        /// <summary>
        /// Get/set Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get/set Address1.
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Get/set Address2.
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Get/set Address3.
        /// </summary>
        public string Address3 { get; set; }

        /// <summary>
        /// Get/set Address4.
        /// </summary>
        public string Address4 { get; set; }

        /// <summary>
        /// Get/set Address5.
        /// </summary>
        public string Address5 { get; set; }

        /// <summary>
        /// Get/set CAddress1.
        /// </summary>
        public string CAddress1 { get; set; }

        /// <summary>
        /// Get/set CAddress2.
        /// </summary>
        public string CAddress2 { get; set; }

        /// <summary>
        /// Get/set CAddress3.
        /// </summary>
        public string CAddress3 { get; set; }

        /// <summary>
        /// Get/set CAddress4.
        /// </summary>
        public string CAddress4 { get; set; }

        /// <summary>
        /// Get/set CAddress5.
        /// </summary>
        public string CAddress5 { get; set; }

        /// <summary>
        /// Get/set DeliveryName.
        /// </summary>
        public string DeliveryName { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress1.
        /// </summary>
        public string DeliveryAddress1 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress2.
        /// </summary>
        public string DeliveryAddress2 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress3.
        /// </summary>
        public string DeliveryAddress3 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress4.
        /// </summary>
        public string DeliveryAddress4 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress5.
        /// </summary>
        public string DeliveryAddress5 { get; set; }

        /// <summary>
        /// Get/set VatRegNumber.
        /// </summary>
        public string VatRegNumber { get; set; }

        /// <summary>
        /// Get/set InvoiceNumber.
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Get/set InvoiceNumberNumeric.
        /// </summary>
        public Nullable<int> InvoiceNumberNumeric { get; set; }

        /// <summary>
        /// Get/set ContactName.
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Get/set TakenBy.
        /// </summary>
        public string TakenBy { get; set; }

        /// <summary>
        /// Get/set CustomerOrderNumber.
        /// </summary>
        public string CustomerOrderNumber { get; set; }

        /// <summary>
        /// Get/set CustomerTelephone.
        /// </summary>
        public string CustomerTelephone { get; set; }

        /// <summary>
        /// Get/set Notes1.
        /// </summary>
        public string Notes1 { get; set; }

        /// <summary>
        /// Get/set Notes2.
        /// </summary>
        public string Notes2 { get; set; }

        /// <summary>
        /// Get/set Notes3.
        /// </summary>
        public string Notes3 { get; set; }

        /// <summary>
        /// Get/set CustomerDiscountRate.
        /// </summary>
        public Nullable<double> CustomerDiscountRate { get; set; }

        /// <summary>
        /// Get/set ItemsNet.
        /// </summary>
        public Nullable<double> ItemsNet { get; set; }

        /// <summary>
        /// Get/set ItemsTax.
        /// </summary>
        public Nullable<double> ItemsTax { get; set; }

        /// <summary>
        /// Get/set ItemsGross.
        /// </summary>
        public Nullable<double> ItemsGross { get; set; }

        /// <summary>
        /// Get/set CourierNumber.
        /// </summary>
        public Nullable<short> CourierNumber { get; set; }

        /// <summary>
        /// Get/set CourierName.
        /// </summary>
        public string CourierName { get; set; }

        /// <summary>
        /// Get/set Consignment.
        /// </summary>
        public string Consignment { get; set; }

        /// <summary>
        /// Get/set CarriageNominalCode.
        /// </summary>
        public string CarriageNominalCode { get; set; }

        /// <summary>
        /// Get/set CarriageTaxCode.
        /// </summary>
        public string CarriageTaxCode { get; set; }

        /// <summary>
        /// Get/set CarriageDeptNumber.
        /// </summary>
        public Nullable<short> CarriageDeptNumber { get; set; }

        /// <summary>
        /// Get/set CarriageDeptName.
        /// </summary>
        public string CarriageDeptName { get; set; }

        /// <summary>
        /// Get/set CarriageNet.
        /// </summary>
        public Nullable<double> CarriageNet { get; set; }

        /// <summary>
        /// Get/set CarriageTax.
        /// </summary>
        public Nullable<double> CarriageTax { get; set; }

        /// <summary>
        /// Get/set CarriageGross.
        /// </summary>
        public Nullable<double> CarriageGross { get; set; }

        /// <summary>
        /// Get/set InvoiceNet.
        /// </summary>
        public Nullable<double> InvoiceNet { get; set; }

        /// <summary>
        /// Get/set InvoiceTax.
        /// </summary>
        public Nullable<double> InvoiceTax { get; set; }

        /// <summary>
        /// Get/set InvoiceGross.
        /// </summary>
        public Nullable<double> InvoiceGross { get; set; }

        /// <summary>
        /// Get/set Currency.
        /// </summary>
        public Nullable<short> Currency { get; set; }

        /// <summary>
        /// Get/set CurrencyType.
        /// </summary>
        public Nullable<short> CurrencyType { get; set; }

        /// <summary>
        /// Get/set Printed.
        /// </summary>
        public string Printed { get; set; }

        /// <summary>
        /// Get/set PrintedCode.
        /// </summary>
        public Nullable<short> PrintedCode { get; set; }

        /// <summary>
        /// Get/set DunsNumber.
        /// </summary>
        public string DunsNumber { get; set; }

        /// <summary>
        /// Get/set ProjectID.
        /// </summary>
        public Nullable<int> ProjectID { get; set; }

        /// <summary>
        /// Get/set CreatedDate.
        /// </summary>
        public Nullable<DateTime> CreatedDate { get; set; }

        /// <summary>
        /// Get/set ModifiedDate.
        /// </summary>
        public Nullable<DateTime> ModifiedDate { get; set; }

        /// <summary>
        /// Get/set DeleteRecord.
        /// </summary>
        public bool DeleteRecord { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        #endregion Entity Properties
    } // End of class zSOPOrder.
    #endregion zSOPOrder class.
} // End of namespace Galvavio.Data.Core.DAL
