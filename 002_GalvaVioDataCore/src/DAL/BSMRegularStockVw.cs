/*
 * Holds one record joining a stock item's columns to a customer ID, sales figures and lot, serial
 * and expiry tracking settings, with no logic of its own. StockID and CustomerID are nullable, and
 * the sales totals are nullable decimals while the stock quantities are nullable doubles.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMRegularStockVw
    {
        public long? StockID { get; set; }
        public long? CustomerID { get; set; }
        /// <summary>
        /// SalesCount, TotalQuantityOrdered and AverageOrderQuantity are stored separately; nothing
        /// here checks that the average equals total divided by count, for example 30 over 6 giving
        /// 5.
        /// </summary>
        public int? SalesCount { get; set; }
        public decimal? TotalQuantityOrdered { get; set; }
        public decimal? AverageOrderQuantity { get; set; }
        public string StockCode { get; set; }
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
        /// QtyInStock is a double? while TotalQuantityOrdered is a decimal?, so comparing them
        /// requires an explicit conversion on one side.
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
        /// The tracking settings are non-nullable bools, so a new instance starts with all five
        /// false.
        /// </summary>
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        /// <summary>
        /// ExpiryDate is a bool here, unlike the nullable DateTime ExpiryDate in BSMPickTraceable,
        /// so code copying between the two cannot assign it directly.
        /// </summary>
        public bool ExpiryDate { get; set; }
        public bool TrackOnDespatch { get; set; }
        public bool TrackOnReceipt { get; set; }

    }
}
