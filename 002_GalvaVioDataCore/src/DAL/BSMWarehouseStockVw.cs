/*
 * Holds one flattened stock-location row that runs from warehouse to rack to bin, then to the
 * stock item and pallet details stored there. The warehouse, rack and bin keys are non-nullable
 * longs while StockID and the quantities are nullable, so readers must allow for rows whose stock
 * fields are null. Stock attributes such as part number, supplier reference, web categories,
 * barcode, department and category travel with the row; all members are plain get/set properties
 * with no logic.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseStockVw
    {
        public long BSMWarehouseBinStockID { get; set; }
        public long BSMWarehouseID { get; set; }
        public string Warehouse { get; set; }
        public long BSMWarehouseRackID { get; set; }
        public long BSMWarehouseBinID { get; set; }
        public string Code { get; set; }
        public int Columns { get; set; }
        public string BinLocationName { get; set; }
        public int BinLevel { get; set; }
        public int BinSpace { get; set; }
        public int BinColumn { get; set; }
        public string ColumnCode { get; set; }
        public string ScanCode { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string UniqueID { get; set; }
        public string LotNumber { get; set; }
        public string ContentBarcode { get; set; }
        public Nullable<System.DateTime> ExpDate { get; set; }
        public Nullable<System.DateTime> DateCreated { get; set; }
        /// <summary>
        /// Quantity and PalletQuantity are separate nullable decimals; nothing here adds or
        /// compares them.
        /// </summary>
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> PalletQuantity { get; set; }
        public Nullable<System.DateTime> PalletReceived { get; set; }
        public Nullable<long> StockID { get; set; }
        public string PartNumber { get; set; }
        public string SupplierRef { get; set; }
        public string CommodityCode { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebDetails { get; set; }
        /// <summary>
        /// WebPublish, WebSpecial and AssemblyLevel are nullable shorts rather than booleans; their
        /// values are not defined in this class.
        /// </summary>
        public Nullable<short> WebPublish { get; set; }
        public Nullable<short> WebSpecial { get; set; }
        public Nullable<short> AssemblyLevel { get; set; }
        public string Barcode { get; set; }
        public string DeptName { get; set; }
        public Nullable<short> DeptNumber { get; set; }
        public string Location { get; set; }
        public Nullable<short> StockCategory { get; set; }
        public string StockCategoryName { get; set; }
        public string UnitOfSale { get; set; }
        /// <summary>
        /// UnitWeight is a double while the quantities above are decimals, so multiplying weight by
        /// quantity needs an explicit cast.
        /// </summary>
        public Nullable<double> UnitWeight { get; set; }
    }
}
