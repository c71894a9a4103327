using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMSalesOrderLineVw class.
    /// <summary>
    /// Entity DAL for BSMSalesOrderLineVw.
    /// </summary>
    public class BSMSalesOrderLineVw
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set SOPItemID.
        /// </summary>
        public long SOPItemID { get; set; }

        /// <summary>
        /// Get/set StockID.
        /// </summary>
        public long StockID { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// Get/set AccountRef.
        /// </summary>
        public string AccountRef { get; set; }

        /// <summary>
        /// Get/set OrderDate.
        /// </summary>
        public System.Nullable<System.DateTime> OrderDate { get; set; }

        /// <summary>
        /// Get/set DESCRIPTION.
        /// </summary>
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// Get/set StockCode.
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// Get/set Location.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Get/set PrintedCode.
        /// </summary>
        public Nullable<short> PrintedCode { get; set; }

        /// <summary>
        /// Get/set SalesOrderQtyOrdered.
        /// </summary>
        public Nullable<double> SalesOrderQtyOrdered { get; set; }

        /// <summary>
        /// Get/set QtyOrder.
        /// </summary>
        public Nullable<double> QtyOrder { get; set; }

        /// <summary>
        /// Get/set QtyAllocated.
        /// </summary>
        public Nullable<double> QtyAllocated { get; set; }

        /// <summary>
        /// Get/set QtyDelivered.
        /// </summary>
        public Nullable<double> QtyDelivered { get; set; }

        /// <summary>
        /// Get/set QtyDespatch.
        /// </summary>
        public Nullable<double> QtyDespatch { get; set; }

        /// <summary>
        /// Get/set UnAllocatedQuantity.
        /// </summary>
        public Nullable<double> UnAllocatedQuantity { get; set; }

        /// <summary>
        /// Get/set UnDispatchedQuantity.
        /// </summary>
        public Nullable<double> UnDispatchedQuantity { get; set; }

        /// <summary>
        /// Get/set DespatchQuantity.
        /// </summary>
        public Nullable<double> DespatchQuantity { get; set; }

        /// <summary>
        /// Get/set QuantityPicked.
        /// </summary>
        public decimal QuantityPicked { get; set; }

        /// <summary>
        /// Get/set OrderTypeCode.
        /// </summary>
        public Nullable<short> OrderTypeCode { get; set; }

        /// <summary>
        /// Get/set ItemNumber.
        /// </summary>
        public Nullable<short> ItemNumber { get; set; }

        /// <summary>
        /// Get/set LotTracked.
        /// </summary>
        public bool LotTracked { get; set; }

        /// <summary>
        /// Get/set SerialTracked.
        /// </summary>
        public bool SerialTracked { get; set; }

        /// <summary>
        /// Get/set DespatchPendingQty.
        /// </summary>
        public decimal DespatchPendingQty { get; set; }

        /// <summary>
        /// Get/set StockQtyInStock.
        /// </summary>
        public Nullable<double> StockQtyInStock { get; set; }

        /// <summary>
        /// Get/set StockQtyAllocated.
        /// </summary>
        public Nullable<double> StockQtyAllocated { get; set; }

        /// <summary>
        /// Get/set FreeStock.
        /// </summary>
        public Nullable<double> FreeStock { get; set; }

        /// <summary>
        /// Get/set ExtOrderRef.
        /// </summary>
        public string ExtOrderRef { get; set; }

        /// <summary>
        /// Get/set PickableQuantity.
        /// </summary>
        public Nullable<double> PickableQuantity { get; set; }

        /// <summary>
        /// Get/set UnitSellingPrice.
        /// </summary>
        public decimal UnitSellingPrice { get; set; }

        /// <summary>
        /// Get/set LineTotal.
        /// </summary>
        public decimal LineTotal { get; set; }

        /// <summary>
        /// Get/set ExpiryDate.
        /// </summary>
        public bool ExpiryDate { get; set; }

        /// <summary>
        /// Get/set TrackOnReceipt.
        /// </summary>
        public bool TrackOnReceipt { get; set; }

        /// <summary>
        /// Get/set TrackOnDespatch.
        /// </summary>
        public bool TrackOnDespatch { get; set; }

        /// <summary>
        /// Get/set Barcode.
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Get/set CommodityCode.
        /// </summary>
        public string CommodityCode { get; set; }

        /// <summary>
        /// Get/set WebCategory1.
        /// </summary>
        public string WebCategory1 { get; set; }

        /// <summary>
        /// Get/set WebCategory2.
        /// </summary>
        public string WebCategory2 { get; set; }

        /// <summary>
        /// Get/set WebCategory3.
        /// </summary>
        public string WebCategory3 { get; set; }

        /// <summary>
        /// Get/set WebDescription.
        /// </summary>
        public string WebDescription { get; set; }

        /// <summary>
        /// Get/set DeptName.
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// Get/set DeptNumber.
        /// </summary>
        public Nullable<short> DeptNumber { get; set; }

        /// <summary>
        /// Get/set WebDetails.
        /// </summary>
        public string WebDetails { get; set; }

        /// <summary>
        /// Get/set WebPublish.
        /// </summary>
        public Nullable<short> WebPublish { get; set; }

        /// <summary>
        /// Get/set WebSpecial.
        /// </summary>
        public Nullable<short> WebSpecial { get; set; }

        /// <summary>
        /// Get/set QtyInStock.
        /// </summary>
        public Nullable<double> QtyInStock { get; set; }

        /// <summary>
        /// Get/set SupplierRef.
        /// </summary>
        public string SupplierRef { get; set; }

        /// <summary>
        /// Get/set SupplierPartNumber.
        /// </summary>
        public string SupplierPartNumber { get; set; }

        /// <summary>
        /// Get/set StockCategory.
        /// </summary>
        public Nullable<short> StockCategory { get; set; }

        /// <summary>
        /// Get/set StockCategoryName.
        /// </summary>
        public string StockCategoryName { get; set; }

        /// <summary>
        /// Get/set UnitOfSale.
        /// </summary>
        public string UnitOfSale { get; set; }

        /// <summary>
        /// Get/set UnitWeight.
        /// </summary>
        public Nullable<double> UnitWeight { get; set; }

        #endregion Entity Properties
    } // End of class BSMSalesOrderLineVw.
    #endregion BSMSalesOrderLineVw class.
} // End of namespace Galvavio.Data.Core.DAL
