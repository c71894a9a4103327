/*
 * Holds one bin stock row for a printed warehouse list: warehouse, rack, bin position and codes,
 * the stock item's details, lot and expiry data, quantities and pallet information.
 * SetWarehouseViewHeader fills a new instance from a BSMWarehouseStockVw row through AutoMapper,
 * copying members whose names match. The instance it is called on is not used, so the caller keeps
 * the returned object.
 */
using Galvavio.Data.Core.DAL;
using System;
using AutoMapper;

namespace Galvavio.Data.Core.ReportEntities
{
    public class PrintListReportDTO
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
        public DateTime? ExpDate { get; set; }
        public DateTime? DateCreated { get; set; }
        /// <summary>
        /// Quantity and PalletQuantity are nullable decimals while UnitWeight is a nullable double,
        /// so any arithmetic combining them needs an explicit conversion.
        /// </summary>
        public decimal? Quantity { get; set; }
        public decimal? PalletQuantity { get; set; }
        public DateTime? PalletReceived { get; set; }
        public long? StockID { get; set; }
        public string PartNumber { get; set; }
        public string SupplierRef { get; set; }
        public string CommodityCode { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebDetails { get; set; }
        public short? WebPublish { get; set; }
        public short? WebSpecial { get; set; }
        public short? AssemblyLevel { get; set; }
        public string Barcode { get; set; }
        public string DeptName { get; set; }
        public short? DeptNumber { get; set; }
        public string Location { get; set; }
        public short? StockCategory { get; set; }
        public string StockCategoryName { get; set; }
        public string UnitOfSale { get; set; }
        public double? UnitWeight { get; set; }

        /// <summary>
        /// A new single-map configuration is compiled on every call, so printing many bins repeats
        /// that cost per row. For example, the view's StockCode fills StockCode. A property here
        /// with no matching view member keeps its default, such as 0 for BinLevel or null for
        /// ExpDate.
        /// </summary>
        public PrintListReportDTO SetWarehouseViewHeader(BSMWarehouseStockVw warehouse)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseStockVw, PrintListReportDTO>();
            });

            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<PrintListReportDTO>(warehouse);
        }
    }
}
