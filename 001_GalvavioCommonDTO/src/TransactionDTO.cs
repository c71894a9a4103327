/*
 * Holds one stock transaction row: its type, batch, and the customer, supplier, project and stock
 * it touches, mostly as a nullable ID beside a code, together with order links, dates, quantities,
 * prices and status flags. Nullable members can stay unset, while the bool and non-nullable
 * decimal members fall back to false or zero on a new instance.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class TransactionDTO
    {
        public long ID { get; set; }
        public string BatchReference { get; set; }
        public long? UserID { get; set; }
        /// <summary>
        /// Apart from ID, TranTypeID is the only non-nullable link ID here; every other entity ID
        /// in this type is nullable.
        /// </summary>
        public long TranTypeID { get; set; }
        public long? CustomerID { get; set; }
        public string CustomerCode { get; set; }
        public long? SupplierID { get; set; }
        public string SupplierCode { get; set; }
        public long? ProjectID { get; set; }
        public string ProjectCode { get; set; }
        public long? StockID { get; set; }
        public string StockCode { get; set; }
        /// <summary>
        /// SalesOrderNumber is an int while PurchaseOrderNumber is a string, so the two order
        /// numbers cannot be compared directly.
        /// </summary>
        public int? SalesOrderNumber { get; set; }
        public long? SalesOrderID { get; set; }
        public long? SalesOrderItemID { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public long? PurchaseOrderID { get; set; }
        public long? PurchaseOrderItemID { get; set; }
        public DateTime? TranDate { get; set; }
        public decimal? Quantity { get; set; }
        public string Location { get; set; }
        public string NewLocation { get; set; }
        public decimal? RecordedStockLevel { get; set; }
        public string Notes { get; set; }
        public decimal? OldPrice { get; set; }
        public decimal? NewPrice { get; set; }
        /// <summary>
        /// These bool flags are all false on a new instance, so each must be set explicitly when a
        /// transaction needs it.
        /// </summary>
        public bool StockOverRide { get; set; }
        public bool HasError { get; set; }
        public bool Confirmed { get; set; }
        public bool Posted { get; set; }
        public bool Deleted { get; set; }
        public string ErrorText { get; set; }
        public string PostedReference { get; set; }
        public int? MiningStatus { get; set; }
        public DateTime? DatePosted { get; set; }
        public DateTime? LastUpdated { get; set; }
        /// <summary>
        /// CreatedDate is non-nullable and holds DateTime.MinValue unless assigned, unlike the
        /// nullable dates around it.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public bool PostPending { get; set; }
        /// <summary>
        /// ProjectCostCodeID and ProjectCostCode are two separate nullable longs; neither is
        /// derived from the other in this type.
        /// </summary>
        public long? ProjectCostCodeID { get; set; }
        public bool DespatchSalesOrder { get; set; }
        public long? ProjectCostCode { get; set; }
        public long? CustomerDeliveryAddressID { get; set; }
        public string CustomerDeliveryAddressCode { get; set; }
        public short? ItemNumber { get; set; }
        public string Reference { get; set; }
        public bool PostToSage { get; set; }
        public DateTime? SageDate { get; set; }
        public string StockDescription { get; set; }
        /// <summary>
        /// UnitSellingPrice and LineTotal are stored independently; nothing here computes the total
        /// from quantity and price.
        /// </summary>
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        public long? BaseTransactionID { get; set; }
        public string BaseTransactionStockCode { get; set; }
        public bool HoldPosting { get; set; }
        public string ExtOrderRef { get; set; }
        public decimal? QuantityRemaining { get; set; }
        /// <summary>
        /// ProjectResource and ProjectResourceID are separate nullable longs, like the cost code
        /// pair above.
        /// </summary>
        public long? ProjectResource { get; set; }
        public long? BSMShiftID { get; set; }
        public long? ProjectResourceID { get; set; }
        public string ProjectReference { get; set; }
        public string ProjectCostCodeReference { get; set; }
        public string ProjectResourceReference { get; set; }
        public decimal? ProjectResourceRate { get; set; }
        public DateTime? StartDateTime { get; set; }
        public DateTime? EndDateTime { get; set; }
        public string CompanyID { get; set; }
    }
}
