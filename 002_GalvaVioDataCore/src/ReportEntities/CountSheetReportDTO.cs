/*
 * Holds the stock item fields printed on a count sheet, such as codes, descriptions, location,
 * prices, quantities and web details. It can be filled from either of two view types. SetHeader
 * maps from BSMStockVw and SetHeaderStockCount maps from BSMNonCountedStockTakeVw. Each method
 * builds its own single-map AutoMapper configuration, copies members whose names match and returns
 * a new object. The instance they are called on is not read or changed. Rows from the two views
 * may fill different subsets of these properties, so unmatched ones stay null or zero.
 */
using AutoMapper;
using Galvavio.Data.Core.DAL;
using System;

namespace Galvavio.Data.Core.ReportEntities
{
    public class CountSheetReportDTO
    {
        public long ID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public long? StockIDEven { get; set; }
        public long? StockIDOdd { get; set; }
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
        
        /// <summary>
        /// The map is compiled on each call, and only BSMStockVw to CountSheetReportDTO is known to
        /// this mapper. A BSMStockVw member such as Description lands in Description, while a
        /// property here with no same-named view member is left at its default.
        /// </summary>
        public CountSheetReportDTO SetHeader(BSMStockVw stock)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMStockVw, CountSheetReportDTO>();
            });

            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<CountSheetReportDTO>(stock);
        }

        /// <summary>
        /// Does the same as SetHeader but takes its source from BSMNonCountedStockTakeVw. A caller
        /// therefore chooses the method by which view the row came from, and passing the other
        /// view's type will not compile.
        /// </summary>
        public CountSheetReportDTO SetHeaderStockCount(BSMNonCountedStockTakeVw stock)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMNonCountedStockTakeVw, CountSheetReportDTO>();
            });

            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<CountSheetReportDTO>(stock);
        }
    }
}
