/*
 * Carries one stock transaction as a set of public get/set auto-properties with no behaviour: its
 * batch, type, party, project, stock and order keys, quantities, prices, status flags and posting
 * details. Many references appear twice, as a nullable numeric ID and a string code (CustomerID
 * with CustomerCode, StockID with StockCode, ProjectID with ProjectCode), and nothing here keeps
 * each pair in step. Unlike BSMTransactionVw and BSMTraceableTransactionVw it carries CompanyID,
 * LineTotal and the sales price and discount fields.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMTransaction
    {
        public long ID { get; set; }
        public string BatchReference { get; set; }
        public Nullable<long> UserID { get; set; }
        public long TranTypeID { get; set; }
        public Nullable<long> CustomerID { get; set; }
        public string CustomerCode { get; set; }
        public Nullable<long> SupplierID { get; set; }
        public string SupplierCode { get; set; }
        public Nullable<long> ProjectID { get; set; }
        public string ProjectCode { get; set; }
        public Nullable<long> StockID { get; set; }
        public string StockCode { get; set; }
        public Nullable<int> SalesOrderNumber { get; set; }
        public Nullable<long> SalesOrderID { get; set; }
        public Nullable<long> SalesOrderItemID { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public Nullable<long> PurchaseOrderID { get; set; }
        public Nullable<long> PurchaseOrderItemID { get; set; }
        public Nullable<System.DateTime> TranDate { get; set; }
        /// <summary>
        /// Nullable here, so a transaction can be held without a quantity;
        /// BSMTraceableTransactionVw uses a non-nullable decimal under the same name.
        /// </summary>
        public Nullable<decimal> Quantity { get; set; }
        public string Location { get; set; }
        public string NewLocation { get; set; }
        public Nullable<decimal> RecordedStockLevel { get; set; }
        public string Notes { get; set; }
        public Nullable<decimal> OldPrice { get; set; }
        public Nullable<decimal> NewPrice { get; set; }
        public bool StockOverRide { get; set; }
        public bool HasError { get; set; }
        public bool Confirmed { get; set; }
        public bool Posted { get; set; }
        public bool Deleted { get; set; }
        public string ErrorText { get; set; }
        public string PostedReference { get; set; }
        public Nullable<int> MiningStatus { get; set; }
        public Nullable<System.DateTime> DatePosted { get; set; }
        public Nullable<System.DateTime> LastUpdated { get; set; }
        /// <summary>
        /// CreatedDate is non-nullable here but nullable in both view-style classes, so an unset
        /// value reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public bool PostPending { get; set; }
        /// <summary>
        /// ProjectCostCodeID and ProjectCostCode are both nullable longs, as are ProjectResource
        /// and ProjectResourceID further down; the class does not say which of each pair is filled.
        /// </summary>
        public Nullable<long> ProjectCostCodeID { get; set; }
        public bool DespatchSalesOrder { get; set; }
        public Nullable<long> ProjectCostCode { get; set; }
        public Nullable<long> CustomerDeliveryAddressID { get; set; }
        public string CustomerDeliveryAddressCode { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public string Reference { get; set; }
        public bool PostToSage { get; set; }
        public Nullable<System.DateTime> SageDate { get; set; }
        public string StockDescription { get; set; }
        public decimal UnitSellingPrice { get; set; }
        /// <summary>
        /// LineTotal is a plain stored decimal; nothing here derives it from Quantity,
        /// UnitSellingPrice or the discount fields, so callers that change those must set it
        /// themselves.
        /// </summary>
        public decimal LineTotal { get; set; }
        /// <summary>
        /// BaseTransactionID with BaseTransactionStockCode points at another transaction as bare
        /// values, with no navigation property.
        /// </summary>
        public Nullable<long> BaseTransactionID { get; set; }
        public string BaseTransactionStockCode { get; set; }
        public bool HoldPosting { get; set; }
        public string ExtOrderRef { get; set; }
        public Nullable<decimal> QuantityRemaining { get; set; }
        public Nullable<long> ProjectResource { get; set; }
        public Nullable<long> BSMShiftID { get; set; }
        public Nullable<long> ProjectResourceID { get; set; }
        public string ProjectReference { get; set; }
        public string ProjectCostCodeReference { get; set; }
        public string ProjectResourceReference { get; set; }
        public Nullable<decimal> ProjectResourceRate { get; set; }
        /// <summary>
        /// StartDateTime and EndDateTime are independent nullable values; no check here keeps the
        /// end after the start.
        /// </summary>
        public Nullable<System.DateTime> StartDateTime { get; set; }
        public Nullable<System.DateTime> EndDateTime { get; set; }
        public string CompanyID { get; set; }
        public Nullable<decimal> SalesUnitPrice { get; set; }
        public Nullable<decimal> SalesUnitDiscount { get; set; }
        public Nullable<decimal> DiscountPercent { get; set; }
    }
}
