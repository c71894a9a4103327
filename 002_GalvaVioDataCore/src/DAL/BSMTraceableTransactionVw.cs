/*
 * Holds one flattened record that joins a transaction's own fields with descriptive text for its
 * user, project, supplier, stock item and customer, plus lot, serial and expiry details. Every
 * member is a public get/set auto-property with no logic, so nothing here validates, defaults or
 * links the values; callers fill and read them directly. Compared with BSMTransactionVw in this
 * namespace it adds BSMTraceableItemID, TransactionID, LotNumber, SerialNumber, ExpiryDate,
 * UnitSellingPrice, SalesTotal and UnitOfSale, and drops the base-transaction, project resource
 * and web/stock category columns.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMTraceableTransactionVw
    {
        public long ID { get; set; }
        /// <summary>
        /// Nullable, so a record need not name a traceable item; ID and TransactionID around it are
        /// non-nullable longs and read as 0 when never assigned.
        /// </summary>
        public Nullable<long> BSMTraceableItemID { get; set; }
        public long TransactionID { get; set; }
        public string BatchReference { get; set; }
        public Nullable<long> UserID { get; set; }
        public long TranTypeID { get; set; }
        public Nullable<long> CustomerID { get; set; }
        public Nullable<long> SupplierID { get; set; }
        public Nullable<long> ProjectID { get; set; }
        public Nullable<long> StockID { get; set; }
        public Nullable<long> SalesOrderID { get; set; }
        public Nullable<long> SalesOrderItemID { get; set; }
        public Nullable<long> PurchaseOrderID { get; set; }
        public Nullable<long> PurchaseOrderItemID { get; set; }
        public Nullable<int> SalesOrderNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public Nullable<System.DateTime> TranDate { get; set; }
        /// <summary>
        /// Non-nullable here, unlike Quantity in BSMTransaction and BSMTransactionVw, so a missing
        /// quantity cannot be told apart from 0 once it is held in this type.
        /// </summary>
        public decimal Quantity { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public Nullable<System.DateTime> ExpiryDate { get; set; }
        public string Location { get; set; }
        public string NewLocation { get; set; }
        public Nullable<decimal> RecordedStockLevel { get; set; }
        public string Notes { get; set; }
        public Nullable<decimal> OldPrice { get; set; }
        public Nullable<decimal> NewPrice { get; set; }
        public bool StockOverRide { get; set; }
        /// <summary>
        /// HasError, Confirmed, Posted, Deleted and PostPending are separate flags; nothing here
        /// stops several being true at once, so code reading them must decide their precedence
        /// itself.
        /// </summary>
        public bool HasError { get; set; }
        public bool Confirmed { get; set; }
        public bool Posted { get; set; }
        public bool Deleted { get; set; }
        public string ErrorText { get; set; }
        public string PostedReference { get; set; }
        public Nullable<int> MiningStatus { get; set; }
        public Nullable<System.DateTime> DatePosted { get; set; }
        public bool PostPending { get; set; }
        public string TransTypeDecription { get; set; }
        public string UserName { get; set; }
        public string ProjectReference { get; set; }
        public string ProjectName { get; set; }
        public string ProjectDescription { get; set; }
        public string SupplierCode { get; set; }
        public string SupplierName { get; set; }
        public string StockCode { get; set; }
        public string StockDescription { get; set; }
        public string StockUnitOfSale { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// The delivery address lines are held apart from the CustomerAddress and CAddress groups
        /// below; choosing which group to show is left to the caller, and any line may be null.
        /// </summary>
        public Nullable<long> CustomerDeliveryAddressID { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryAddress3 { get; set; }
        public string DeliveryAddress4 { get; set; }
        public string DeliveryAddress5 { get; set; }
        public string CustomerAddress1 { get; set; }
        public string CustomerAddress2 { get; set; }
        public string CustomerAddress3 { get; set; }
        public string CustomerAddress4 { get; set; }
        public string CustomerAddress5 { get; set; }
        public string CAddress1 { get; set; }
        public string CAddress2 { get; set; }
        public string CAddress3 { get; set; }
        public string CAddress4 { get; set; }
        public string CAddress5 { get; set; }
        public string ContactName { get; set; }
        public Nullable<long> ProjectCostCode { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public string Reference { get; set; }
        public bool PostToSage { get; set; }
        public bool DespatchSalesOrder { get; set; }
        public Nullable<System.DateTime> SageDate { get; set; }
        public Nullable<System.DateTime> LastUpdated { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        /// <summary>
        /// Non-nullable unlike CreatedDate above, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public System.DateTime CreatedTime { get; set; }
        public decimal UnitSellingPrice { get; set; }
        /// <summary>
        /// SalesTotal is stored, not computed from Quantity and UnitSellingPrice; no code here
        /// keeps the three consistent.
        /// </summary>
        public Nullable<decimal> SalesTotal { get; set; }
        public string UnitOfSale { get; set; }
    }
}
