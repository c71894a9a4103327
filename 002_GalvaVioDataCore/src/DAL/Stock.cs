/*
 * Holds one stock item's record as plain settable properties, with prices, costs, quantities and
 * weight as nullable doubles so that an absent value stays null rather than reading as zero. The
 * parameterless constructor leaves every property at its default for callers that fill the item in
 * themselves. The second constructor builds an item from a BSMStockVw by copying a fixed subset of
 * its properties. Every property it does not copy keeps its default until it is set separately.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class Stock
    {
        /// <summary>
        /// ID is the long key, and ThisRecord further down is a separate long that neither
        /// constructor sets.
        /// </summary>
        public long ID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string UnitOfSale { get; set; }
        public string NominalCode { get; set; }
        public string SupplierRef { get; set; }
        public string SupplierPartNumber { get; set; }
        public string Location { get; set; }
        public string CommodityCode { get; set; }
        /// <summary>
        /// SalesPrice and the cost, quantity and weight properties below are double?, so arithmetic
        /// on them gives null whenever either operand is null, unlike the decimal? amounts used in
        /// StockTran.
        /// </summary>
        public double? SalesPrice { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebImageFile { get; set; }
        /// <summary>
        /// WebPublish, WebSpecial and the other short? flags here hold numbers rather than bools,
        /// and the class puts no range on them.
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
        /// <summary>
        /// HasBom is a string, while HasNoComponents above is a short?, so the two cannot be tested
        /// the same way.
        /// </summary>
        public string HasBom { get; set; }
        public string Barcode { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Deleted, Inactive and the tracking flags below are non-nullable bools, so an item starts
        /// with them false unless they are copied or set.
        /// </summary>
        public bool Deleted { get; set; }
        public long ThisRecord { get; set; }
        public bool Inactive { get; set; }
        public string CompanyID { get; set; }
        public string CountryOfOrigin { get; set; }
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public bool ExpiryDate { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool TrackOnDespatch { get; set; }
        public bool MixedProduct { get; set; }

        /// <summary>
        /// Leaves every property at its default: null for strings and nullable values, false for
        /// bools and 0 for ID and ThisRecord.
        /// </summary>
        public Stock() { }
        /// <summary>
        /// Copies identity, location, price, quantity, tracking and web fields from the view one by
        /// one. CompanyID, Deleted, the dates, tax, department, category and barcode fields,
        /// QtyReorderLevel, QtyMakeup and WebDetails, among others, are never read and keep their
        /// defaults, so callers that need them must set them after construction.
        /// </summary>
        public Stock(BSMStockVw bsmStock)
        {
            ID = bsmStock.ID;
            StockCode = bsmStock.StockCode;
            Description = bsmStock.Description;
            Location = bsmStock.Location;
            SupplierRef = bsmStock.SupplierRef;
            QtyInStock = bsmStock.QtyInStock;
            QtyOnOrder = bsmStock.QtyOnOrder;
            QtyAllocated = bsmStock.QtyAllocated;
            SalesPrice = bsmStock.SalesPrice;
            AverageCostPrice = bsmStock.AverageCostPrice;
            UnitOfSale = bsmStock.UnitOfSale;
            LotTracked = bsmStock.LotTracked;
            SerialTracked = bsmStock.SerialTracked;
            ExpiryDate = bsmStock.ExpiryDate;
            TrackOnDespatch = bsmStock.TrackOnDespatch;
            TrackOnReceipt = bsmStock.TrackOnReceipt;
            Inactive = bsmStock.Inactive;
            IgnoreStockLevelFlag = bsmStock.IgnoreStockLevelFlag;
            QtyLastOrder = bsmStock.QtyLastOrder;
            QtyLastStockTake = bsmStock.QtyLastStockTake;
            QtyReorder = bsmStock.QtyReorder;
            WebCategory1 = bsmStock.WebCategory1;
            WebCategory2 = bsmStock.WebCategory2;
            WebCategory3 = bsmStock.WebCategory3;
            WebDescription = bsmStock.WebDescription;
            WebPublish = bsmStock.WebPublish;
            WebSpecial = bsmStock.WebSpecial;
        }
    }
}
