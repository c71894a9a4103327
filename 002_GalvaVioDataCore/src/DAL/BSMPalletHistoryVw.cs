/*
 * Holds one flat record of pallet data next to stock-item columns, with no behaviour of its own;
 * callers read and set the auto-properties directly. Pallet-level fields come first and the stock
 * columns follow. A final group after the blank line carries a record number, an inactive flag,
 * and warehouse, code and bin name columns. Most stock columns are nullable, so consumers must
 * handle missing values rather than assume zeros.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    /// <summary>
    /// One row per pallet joined to its stock item's columns. Quantity is decimal
    /// here while the stock quantities below are nullable doubles, so mixing them needs an explicit
    /// conversion.
    /// </summary>
    public class BSMPalletHistoryVw
    {
        public long ID { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string LotNumber { get; set; }
        public string ContentBarcode { get; set; }
        /// <summary>
        /// ExpDate is nullable while DateCreated is not, so an unset DateCreated reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime? ExpDate { get; set; }
        public decimal Quantity { get; set; }
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Deleted is a non-nullable bool, so a new instance starts as false; nothing here filters
        /// deleted pallets out.
        /// </summary>
        public bool Deleted { get; set; }
        /// <summary>
        /// DateIn and DateOut are nullable independently, so either can be absent while the other
        /// holds a date.
        /// </summary>
        public DateTime? DateIn { get; set; }
        public DateTime? DateOut { get; set; }
        public string UniqueID { get; set; }
        public string Description { get; set; }
        public string UnitOfSale { get; set; }
        public string NominalCode { get; set; }
        public string SupplierRef { get; set; }
        public string SupplierPartNumber { get; set; }
        public string Location { get; set; }
        public string CommodityCode { get; set; }
        public double? SalesPrice { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebImageFile { get; set; }
        /// <summary>
        /// These short? columns hold small numbers rather than bools, so comparisons must use the
        /// stored numeric value and handle null.
        /// </summary>
        public short? WebPublish { get; set; }
        public short? WebSpecial { get; set; }
        public string IntrastatCommodityCode { get; set; }
        public string IntrastatImportDuty { get; set; }
        public short? IgnoreStockLevelFlag { get; set; }
        public short? DeptNumber { get; set; }
        public string DeptName { get; set; }
        public string TaxCode { get; set; }
        public short? AssemblyLevel { get; set; }
        public short? LinkLevel { get; set; }
        public short? StockCategory { get; set; }
        public string StockCategoryName { get; set; }
        public DateTime? StockTakeDate { get; set; }
        public double? LastPurchasePrice { get; set; }
        public double? LastDiscountPurchasePrice { get; set; }
        public double? AverageCostPrice { get; set; }
        /// <summary>
        /// Sums across these Qty columns propagate null: in C# adding a null double? to any value
        /// yields null, so apply GetValueOrDefault or ?? 0 first.
        /// </summary>
        public double? QtyInStock { get; set; }
        public double? QtyOnOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyLastOrder { get; set; }
        public double? QtyReorder { get; set; }
        public double? QtyReorderLevel { get; set; }
        public double? QtyLastStockTake { get; set; }
        public double? QtyMakeup { get; set; }
        public DateTime? LastSaleDate { get; set; }
        public DateTime? LastPurchaseDate { get; set; }
        public double? UnitWeight { get; set; }
        public short? HasNoComponents { get; set; }
        public string HasBom { get; set; }
        public string Barcode { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// ThisRecord and Inactive are non-nullable, so a new instance starts with 0 and false
        /// until a value is assigned.
        /// </summary>
        public long ThisRecord { get; set; }
        public bool Inactive { get; set; }
        public string Warehouse { get; set; }
        public string Code { get; set; }
        public string BinLocationName { get; set; }

    }
}
