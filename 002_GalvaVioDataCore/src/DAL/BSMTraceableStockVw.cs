using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMTraceableStockVw class.
    /// <summary>
    /// Entity DAL for BSMTraceableStockVw.
    /// </summary>
    public class BSMTraceableStockVw
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set StockCode.
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// Get/set Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get/set UnitOfSale.
        /// </summary>
        public string UnitOfSale { get; set; }

        /// <summary>
        /// Get/set NominalCode.
        /// </summary>
        public string NominalCode { get; set; }

        /// <summary>
        /// Get/set SupplierRef.
        /// </summary>
        public string SupplierRef { get; set; }

        /// <summary>
        /// Get/set SupplierPartNumber.
        /// </summary>
        public string SupplierPartNumber { get; set; }

        /// <summary>
        /// Get/set Location.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Get/set CommodityCode.
        /// </summary>
        public string CommodityCode { get; set; }

        /// <summary>
        /// Get/set SalesPrice.
        /// </summary>
        public Nullable<double> SalesPrice { get; set; }

        /// <summary>
        /// Get/set WebDescription.
        /// </summary>
        public string WebDescription { get; set; }

        /// <summary>
        /// Get/set WebDetails.
        /// </summary>
        public string WebDetails { get; set; }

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
        /// Get/set WebImageFile.
        /// </summary>
        public string WebImageFile { get; set; }

        /// <summary>
        /// Get/set WebPublish.
        /// </summary>
        public Nullable<short> WebPublish { get; set; }

        /// <summary>
        /// Get/set WebSpecial.
        /// </summary>
        public Nullable<short> WebSpecial { get; set; }

        /// <summary>
        /// Get/set IntrastatCommodityCode.
        /// </summary>
        public string IntrastatCommodityCode { get; set; }

        /// <summary>
        /// Get/set IntrastatImportDuty.
        /// </summary>
        public string IntrastatImportDuty { get; set; }

        /// <summary>
        /// Get/set IgnoreStockLevelFlag.
        /// </summary>
        public Nullable<short> IgnoreStockLevelFlag { get; set; }

        /// <summary>
        /// Get/set DeptNumber.
        /// </summary>
        public Nullable<short> DeptNumber { get; set; }

        /// <summary>
        /// Get/set DeptName.
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// Get/set TaxCode.
        /// </summary>
        public string TaxCode { get; set; }

        /// <summary>
        /// Get/set AssemblyLevel.
        /// </summary>
        public Nullable<short> AssemblyLevel { get; set; }

        /// <summary>
        /// Get/set LinkLevel.
        /// </summary>
        public Nullable<short> LinkLevel { get; set; }

        /// <summary>
        /// Get/set StockCategory.
        /// </summary>
        public Nullable<short> StockCategory { get; set; }

        /// <summary>
        /// Get/set StockCategoryName.
        /// </summary>
        public string StockCategoryName { get; set; }

        /// <summary>
        /// Get/set StockTakeDate.
        /// </summary>
        public Nullable<DateTime> StockTakeDate { get; set; }

        /// <summary>
        /// Get/set LastPurchasePrice.
        /// </summary>
        public Nullable<double> LastPurchasePrice { get; set; }

        /// <summary>
        /// Get/set LastDiscountPurchasePrice.
        /// </summary>
        public Nullable<double> LastDiscountPurchasePrice { get; set; }

        /// <summary>
        /// Get/set AverageCostPrice.
        /// </summary>
        public Nullable<double> AverageCostPrice { get; set; }

        /// <summary>
        /// Get/set QtyInStock.
        /// </summary>
        public Nullable<double> QtyInStock { get; set; }

        /// <summary>
        /// Get/set QtyOnOrder.
        /// </summary>
        public Nullable<double> QtyOnOrder { get; set; }

        /// <summary>
        /// Get/set QtyAllocated.
        /// </summary>
        public Nullable<double> QtyAllocated { get; set; }

        /// <summary>
        /// Get/set QtyLastOrder.
        /// </summary>
        public Nullable<double> QtyLastOrder { get; set; }

        /// <summary>
        /// Get/set QtyReorder.
        /// </summary>
        public Nullable<double> QtyReorder { get; set; }

        /// <summary>
        /// Get/set QtyReorderLevel.
        /// </summary>
        public Nullable<double> QtyReorderLevel { get; set; }

        /// <summary>
        /// Get/set QtyLastStockTake.
        /// </summary>
        public Nullable<double> QtyLastStockTake { get; set; }

        /// <summary>
        /// Get/set QtyMakeup.
        /// </summary>
        public Nullable<double> QtyMakeup { get; set; }

        /// <summary>
        /// Get/set LastSaleDate.
        /// </summary>
        public Nullable<DateTime> LastSaleDate { get; set; }

        /// <summary>
        /// Get/set LastPurchaseDate.
        /// </summary>
        public Nullable<DateTime> LastPurchaseDate { get; set; }

        /// <summary>
        /// Get/set UnitWeight.
        /// </summary>
        public Nullable<double> UnitWeight { get; set; }

        /// <summary>
        /// Get/set HasNoComponents.
        /// </summary>
        public Nullable<short> HasNoComponents { get; set; }

        /// <summary>
        /// Get/set HasBom.
        /// </summary>
        public string HasBom { get; set; }

        /// <summary>
        /// Get/set Barcode.
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Get/set CreatedDate.
        /// </summary>
        public Nullable<DateTime> CreatedDate { get; set; }

        /// <summary>
        /// Get/set ModifiedDate.
        /// </summary>
        public Nullable<DateTime> ModifiedDate { get; set; }

        /// <summary>
        /// Get/set LotTracked.
        /// </summary>
        public bool LotTracked { get; set; }

        /// <summary>
        /// Get/set SerialTracked.
        /// </summary>
        public bool SerialTracked { get; set; }

        /// <summary>
        /// Get/set ExpiryDate.
        /// </summary>
        public bool ExpiryDate { get; set; }

        /// <summary>
        /// Get/set TraceableDiscrepancy.
        /// </summary>
        public Nullable<double> TraceableDiscrepancy { get; set; }

        /// <summary>
        /// Get/set TrackOnDespatch.
        /// </summary>
        public bool TrackOnDespatch { get; set; }

        /// <summary>
        /// Get/set TrackOnReceipt.
        /// </summary>
        public bool TrackOnReceipt { get; set; }

        /// <summary>
        /// Get/set Inactive.
        /// </summary>
        public bool Inactive { get; set; }

        #endregion Entity Properties
    } // End of class BSMTraceableStockVw.
    #endregion BSMTraceableStockVw class.
} // End of namespace Galvavio.Data.Core.DAL
