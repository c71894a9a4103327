/*
 * Data holder for a stock item row with prices, stock quantities, category and web-listing fields,
 * and no logic. Prices and quantities are double?, except Quantity, which is decimal?, so
 * arithmetic mixing the two needs an explicit cast.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMNonCountedStockTakeVw
	{
		public long StockID { get; set; }
		public string StockCode { get; set; }
		public string Description { get; set; }
		public string UnitOfSale { get; set; }
		public string NominalCode { get; set; }
		public string SupplierRef { get; set; }
		public string SupplierPartNumber { get; set; }
		public string Location { get; set; }
		public double? SalesPrice { get; set; }
		public string DeptName { get; set; }
		public short? DeptNumber { get; set; }
		public string TaxCode { get; set; }
		public short? StockCategory { get; set; }
		public string StockCategoryName { get; set; }
		public double? AverageCostPrice { get; set; }
		public double? QtyInStock { get; set; }
		public DateTime? LastStockTakeDate { get; set; }
		public double? QtyLastStockTake { get; set; }
		public double? QtyOnOrder { get; set; }
		public double? QtyAllocated { get; set; }
		public double? QtyLastOrder { get; set; }
		/// <summary>
		/// Inactive is the only bool here and reads false when unset.
		/// </summary>
		public bool Inactive { get; set; }
		public string WebCategory1 { get; set; }
		public string WebCategory2 { get; set; }
		public string WebCategory3 { get; set; }
		public string Barcode { get; set; }
		public string CommodityCode { get; set; }
		/// <summary>
		/// HasBom is a string while HasNoComponents is a short?; neither is derived from the other.
		/// </summary>
		public string HasBom { get; set; }
		public short? HasNoComponents { get; set; }
		public string WebDetails { get; set; }
		public string WebDescription { get; set; }
		public short? WebPublish { get; set; }
		public short? WebSpecial { get; set; }
		public decimal? Quantity { get; set; }
	}
}
