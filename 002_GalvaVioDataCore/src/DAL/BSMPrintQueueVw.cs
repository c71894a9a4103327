/*
 * Holds one print-queue entry combining queue, barcode and stock identifiers with stock-item
 * columns, an int Quantity, tax figures and an optional image, and has no logic. The three
 * identifiers are non-nullable longs, so unset ones read as 0.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMPrintQueueVw
    {
        public long PrintQueueID { get; set; }
        public long BarcodeID { get; set; }
        public long StockID { get; set; }
        public string Barcode { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string UnitOfSale { get; set; }
        public string NominalCode { get; set; }
        public string SupplierRef { get; set; }
        public string SupplierPartNumber { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Multiplier is a nullable decimal while SalesPrice is a nullable double, so multiplying
        /// them needs an explicit cast and a null check; decimal 2.5 times double 4.0 does not
        /// compile without converting one side.
        /// </summary>
        public decimal? Multiplier { get; set; }
        public string CommodityCode { get; set; }
        public double? SalesPrice { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory1 { get; set; }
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
        /// <summary>
        /// Quantity is an int, unlike the nullable double Qty columns above, so it cannot hold
        /// fractions and defaults to 0.
        /// </summary>
        public int Quantity { get; set; }
        public double? TaxRate { get; set; }
        /// <summary>
        /// SalesPriceIncTax is stored as its own field; nothing in this class derives it from
        /// SalesPrice and TaxRate.
        /// </summary>
        public double? SalesPriceIncTax { get; set; }
        /// <summary>
        /// FileImage is a byte array reference, so it is null unless assigned.
        /// </summary>
        public byte[] FileImage { get; set; } 

    }
}
