/*
 * Mutable data holder for one order record, made only of auto-properties with no logic. ID,
 * SOPOrderID, OrderNumber and the bool flags are non-nullable, so a fresh instance reads 0 or
 * false for them. Dates, codes and amounts are nullable and read null until assigned. Several
 * values come as a short code plus a text form, such as AllocatedStatusCode and AllocatedStatus,
 * and nothing here keeps each pair consistent.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMDespatchedSOPOrder
	{
		public long ID { get; set; }
		public long SOPOrderID { get; set; }
		public string BatchReference { get; set; }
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
		/// InvoiceNumber and InvoiceNumberNumeric are separate properties and neither is derived
		/// from the other, so a caller changing one has to set the other itself.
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
		/// <summary>
		/// Rates and amounts are double?, so sums carry binary rounding error (0.1 + 0.2 gives
		/// 0.30000000000000004); round or compare with a tolerance.
		/// </summary>
		public double? CustomerDiscountRate { get; set; }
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
		/// Net, Tax and Gross are stored independently; nothing here computes Gross as Net plus Tax
		/// or InvoiceNet from ItemsNet and CarriageNet.
		/// </summary>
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
		public bool Deleted { get; set; }
		public bool BSMPrinted { get; set; }
		public bool PostDespatch { get; set; }
		public bool Despatched { get; set; }
		public bool HasError { get; set; }
		/// <summary>
		/// HasError and ErrorText are independent; setting HasError to false does not clear
		/// ErrorText.
		/// </summary>
		public string ErrorText { get; set; }
		public bool PostPending { get; set; }
		public string CompanyID { get; set; }
		public bool BSMEmailed { get; set; }
	}
}
