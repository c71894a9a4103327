/*
 * Holds one read-side transaction record: the transaction fields of BSMTransaction joined with
 * display text such as the transaction type description, user, project, supplier, customer and
 * delivery address, cost-code and resource names, and stock attributes like web categories,
 * barcode, weight and nominal code. Every member is a public get/set auto-property with no logic,
 * so other code fills and reads it as a whole. Against BSMTransaction it drops ProjectCode,
 * CustomerDeliveryAddressCode, CompanyID, LineTotal, UnitSellingPrice and the sales price and
 * discount fields, and adds an Edited flag.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMTransactionVw
    {
        public long ID { get; set; }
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
        /// Nullable as in BSMTransaction, so a row with no quantity reads as null rather than 0.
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
        /// <summary>
        /// PostPending sits beside Posted and HasError as an independent boolean; the class
        /// enforces no combination of them.
        /// </summary>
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
        public Nullable<long> CustomerDeliveryAddressID { get; set; }
        public string DeliveryName { get; set; }
        /// <summary>
        /// DeliveryAddress1 to 5, CustomerAddress1 to 5 and CAddress1 to 5 are three separate
        /// five-line address groups; a caller picks which to print, and any line may be null.
        /// </summary>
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
        public Nullable<short> ItemNumber { get; set; }
        public string Reference { get; set; }
        public bool PostToSage { get; set; }
        public bool DespatchSalesOrder { get; set; }
        public Nullable<System.DateTime> SageDate { get; set; }
        public Nullable<System.DateTime> LastUpdated { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        /// <summary>
        /// CreatedTime is non-nullable while CreatedDate above is nullable, so an unset CreatedTime
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime CreatedTime { get; set; }
        public Nullable<long> BaseTransactionID { get; set; }
        public string BaseTransactionStockCode { get; set; }
        public bool HoldPosting { get; set; }
        public string ExtOrderRef { get; set; }
        /// <summary>
        /// QuantityRemaining is a stored value; nothing here recomputes it when Quantity changes.
        /// </summary>
        public Nullable<decimal> QuantityRemaining { get; set; }
        public Nullable<long> ProjectCostCodeID { get; set; }
        public Nullable<long> ProjectResourceID { get; set; }
        public string ProjectCostCodeReference { get; set; }
        public string ProjectCostCodeDescription { get; set; }
        public string ProjectResourceReference { get; set; }
        public string ProjectResourceName { get; set; }
        public Nullable<decimal> ProjectResourceRate { get; set; }
        public Nullable<System.DateTime> StartDateTime { get; set; }
        public Nullable<System.DateTime> EndDateTime { get; set; }
        /// <summary>
        /// QtyOnOrder and UnitWeight are doubles while the transaction quantities are decimals, so
        /// mixing them in arithmetic needs an explicit conversion.
        /// </summary>
        public Nullable<double> QtyOnOrder { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }
        public string CommodityCode { get; set; }
        public string DeptName { get; set; }
        /// <summary>
        /// DeptNumber and StockCategory are nullable shorts, with DeptName and StockCategoryName
        /// beside them as text.
        /// </summary>
        public Nullable<short> DeptNumber { get; set; }
        public Nullable<short> StockCategory { get; set; }
        public string StockCategoryName { get; set; }
        public Nullable<double> UnitWeight { get; set; }
        public string IntrastatCommodityCode { get; set; }
        public string Barcode { get; set; }
        public string IntrastatImportDuty { get; set; }
        public string NominalCode { get; set; }
        /// <summary>
        /// Edited appears only in this class among the transaction types shown; it is a plain flag
        /// that nothing here sets.
        /// </summary>
        public bool Edited { get; set; }
    }
}
