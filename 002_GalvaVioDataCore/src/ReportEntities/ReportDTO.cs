/*
 * Report data shapes, each filled from a database view or entity by AutoMapper. Every Set method
 * builds a fresh MapperConfiguration for one source-to-DTO pair, creates a mapper and returns a
 * new object; the instance it is called on is not changed, so callers must use the return value.
 * AutoMapper copies members by matching name, also flattening nested members such as
 * Project.Reference into ProjectReference, and leaves destination members with no match at their
 * default. Child lists are filled only from a same-named source member, and SetTraceableItems
 * returns its mapped list without assigning it.
 */
using AutoMapper;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;

namespace Galvavio.Data.Core.ReportEntities
{ 
    public class PurchaseOrderGoodsInReportDTO
    {
        public long POPOrderID { get; set; }
        public int OrderNumber { get; set; }
        public DateTime? OrderDate { get; set; }
        public long SupplierID { get; set; }
        public string AccountRef { get; set; }
        public string SupplierName { get; set; }
        public int? NoOfItems { get; set; }
        public long? ProjectID { get; set; }

        /// <summary>
        /// If BSMOutstandingPOsVw has no member of this name, the mapped header holds null here,
        /// not an empty list.
        /// </summary>
        public List<PurchaseOrderGoodsInReportItemDTO> PurchaseOrderItems { get; set; }

        /// <summary>
        /// Values on the instance this is called on are ignored. For example, calling it on an
        /// instance with OrderNumber 5 and a row with OrderNumber 12 returns a separate object with
        /// 12, while the caller's instance still has 5.
        /// </summary>
        public PurchaseOrderGoodsInReportDTO SetHeader(BSMOutstandingPOsVw data)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMOutstandingPOsVw, PurchaseOrderGoodsInReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<PurchaseOrderGoodsInReportDTO>(data);
        }
    }

    /// <summary>
    /// Each member mirrors a ProjectCostCode member by name; any the entity lacks stays at its
    /// default, 0 for ID, null for the nullable members and false for Deleted.
    /// </summary>
    public class CostCodeReportDTO
    {
        public Int64 ID { get; set; }
        public Int64? CostCode { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public Int64? CostTypeID { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }

        /// <summary>
        /// The map from ProjectCostCode exists only inside this call's configuration, so no other
        /// method here can reuse it.
        /// </summary>
        public CostCodeReportDTO SetCostCodeHeader(ProjectCostCode costCode)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<ProjectCostCode, CostCodeReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<CostCodeReportDTO>(costCode);
        }
    }

    /// <summary>
    /// Combines a shift with its project, cost code and resource details; the prefixed members can
    /// be filled by flattening, such as ProjectName from a Project.Name member, as well as from
    /// same-named columns.
    /// </summary>
    public class ShiftReportDTO
    {
        public Int64 ID { get; set; }
        public Int64 ProjectID { get; set; }
        public Int64 ProjectCostCodeID { get; set; }
        public Int64 ProjectResourceID { get; set; }
        public decimal ProjectResourceRate { get; set; }
        public DateTime StartDateTime { get; set; }
        /// <summary>
        /// Nullable, so an unmatched end stays null, while StartDateTime and LastUpdated are not
        /// nullable and read DateTime.MinValue when unmatched.
        /// </summary>
        public DateTime? EndDateTime { get; set; }
        public string Notes { get; set; }
        public bool Posted { get; set; }
        public DateTime LastUpdated { get; set; }
        public string ProjectReference { get; set; }
        public string ProjectName { get; set; }
        public string ProjectDescription { get; set; }
        public DateTime? ProjectStartDate { get; set; }
        public DateTime? ProjectEndDate { get; set; }
        public string ProjectCustomerRef { get; set; }
        public string ProjectOrderNumber { get; set; }
        public string ProjectAnalysis1 { get; set; }
        public string ProjectAnalysis2 { get; set; }
        public string ProjectAnalysis3 { get; set; }
        public string ProjectAddress1 { get; set; }
        public string ProjectAddress2 { get; set; }
        public string ProjectAddress3 { get; set; }
        public string ProjectAddress4 { get; set; }
        public string ProjectAddress5 { get; set; }
        public string ProjectCostCodeReference { get; set; }
        public string ProjectCostCodeDescription { get; set; }
        public string ProjectResourceReference { get; set; }
        public string ProjectResourceName { get; set; }
        public string ProjectResourceUnit { get; set; }
        public Int64? ProjectResourceDefaultCostCode { get; set; }
        public decimal? CurrentRate { get; set; }
        public Int64? UserID { get; set; }

        /// <summary>
        /// Members absent from BSMShiftVw raise no error: without a configuration validity check,
        /// AutoMapper just leaves them at their defaults.
        /// </summary>
        public ShiftReportDTO SetShiftHeader(BSMShiftVw shift)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMShiftVw, ShiftReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<ShiftReportDTO>(shift);
        }
    }

    /// <summary>
    /// ID and ResourceID are separate members, each filled only from a source member of its own
    /// name, so one being set says nothing about the other.
    /// </summary>
    public class ResourceReportDTO
    {
        public Int64 ID { get; set; }        
        public Int64 ResourceID { get; set; }
        public string Reference { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public Int64? DefaultCostCode { get; set; }
        public decimal? Rate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }

        /// <summary>
        /// Rate is nullable, so with no matching member on ProjectResource it reads null rather
        /// than 0.
        /// </summary>
        public ResourceReportDTO SetResourceHeader(ProjectResource projectResource)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<ProjectResource, ResourceReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<ResourceReportDTO>(projectResource);
        }
    }

    /// <summary>
    /// Has no mapping method, so both lists start null and every member must be assigned directly.
    /// </summary>
    public class SalesOrderCustomerPickReportDTO
    {
        public string AccountRef { get; set; }
        public string AccountName { get; set; }
        public List<SalesOrderPickReportDTO> SalesOrders { get; set; }
        /// <summary>
        /// Uses the same line type as each order's SalesOrderItems, but nothing here links the two
        /// lists.
        /// </summary>
        public List<SalesOrderLinesReportDTO> CustomerItems { get; set; }
    }

    /// <summary>
    /// Four views map into this one shape, each through its own Set method, so the meaning of an
    /// unset member depends on which view filled it.
    /// </summary>
    public class SalesOrderPickReportDTO
    {
        public Int64 ID { get; set; }
        public Int32 OrderNumber { get; set; }
        public string AccountRef { get; set; }

        public DateTime? OrderDate { get; set; }

        public Int16? DespatchStatusCode { get; set; }

        public int? NoOfLines { get; set; }

        /// <summary>
        /// Not nullable, unlike NoOfLines and LinesToPick: with no matching source member this
        /// reads 0 while LinesToPick reads null, so 0 here does not prove the view supplied a
        /// value.
        /// </summary>
        public int LinesToDespatch { get; set; }

        public int? LinesToPick { get; set; }

        public string DeliveryName { get; set; }

        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }

        public string DeliveryAddress3 { get; set; }

        public string DeliveryAddress4 { get; set; }

        public string DeliveryAddress5 { get; set; }

        public string VatRegNumber { get; set; }

        public string InvoiceNumber { get; set; }

        public int? InvoiceNumberNumeric { get; set; }

        public string ContactName { get; set; }

        public string TakenBy { get; set; }
        public string CustomerOrderNumber { get; set; }
        public string CustomerTelephone { get; set; }
        public string Notes1 { get; set; }

        public string Notes2 { get; set; }
        public string Notes3 { get; set; }
        public double? CustomerDiscountRate { get; set; }
        public double? ItemsNet { get; set; }
        public double? ItemsTax { get; set; }
        public double? ItemsGross { get; set; }
        public double? InvoiceNet { get; set; }
        public double? InvoiceTax { get; set; }
        public double? InvoiceGross { get; set; }
        /// <summary>
        /// Name and Address1 to Address5 are separate from DeliveryName and the DeliveryAddress
        /// members, and each set is filled only from members of its own names.
        /// </summary>
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        
        public bool? Tracked { get; set; }

        public bool? RequiresAttention { get; set; }
        public string Analysis1 { get; set; }
        public string Analysis2 { get; set; }
        public string Analysis3 { get; set; }
        public DateTime? OrderCreated { get; set; }

        public List<SalesOrderLinesReportDTO> SalesOrderItems { get; set; }

        /// <summary>
        /// The four Set methods differ only in source view; a member present in one view but not
        /// another is left at default, so the same property can be filled for pick data and empty
        /// for despatch data.
        /// </summary>
        public SalesOrderPickReportDTO SetSalesOrderForPickHeader(BSMSaleOrdersForPickVw header)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMSaleOrdersForPickVw, SalesOrderPickReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<SalesOrderPickReportDTO>(header);
        }

        public SalesOrderPickReportDTO SetSalesOrderForDespatchHeader(BSMSaleOrdersForDespatchVw  header)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMSaleOrdersForDespatchVw, SalesOrderPickReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<SalesOrderPickReportDTO>(header);
        }

        public SalesOrderPickReportDTO SetOpenPickableSalesOrderHeader(BSMOpenPickableSalesOrdersVw header)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMOpenPickableSalesOrdersVw, SalesOrderPickReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<SalesOrderPickReportDTO>(header);
        }
        
        /// <summary>
        /// Back orders also come out as SalesOrderPickReportDTO, so code holding the result cannot
        /// tell from its type which view produced it.
        /// </summary>
        public SalesOrderPickReportDTO SetBackOrder(BSMBackOrdersVw header)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMBackOrdersVw, SalesOrderPickReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<SalesOrderPickReportDTO>(header);
        }
    }

    /// <summary>
    /// WebPublish, WebSpecial and the other short? members hold numbers rather than bools, so
    /// checking them needs a numeric comparison.
    /// </summary>
    public class StockReportDTO
    {
        public Int64 ID { get; set; }          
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
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public bool ExpiryDate { get; set; }
        public bool TrackOnDespatch { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool Inactive { get; set; }

        /// <summary>
        /// A nullable bool beside the non-nullable tracking flags, so it can be null when
        /// unmatched, whereas LotTracked then reads false.
        /// </summary>
        public bool? TrackedItem { get; set; }

        public bool MixedProduct { get; set; }

        /// <summary>
        /// SetTraceableItems only returns its mapped list; the caller has to assign it here.
        /// </summary>
        public List<BSMTraceableItemDTO> TraceableItems { get; set; }
        /// <summary>
        /// Filled only from a source member named TraceableDescrepancy; TraceableBarcodeReportDTO
        /// uses TraceableDiscrepancy, so values do not pass between the two by name.
        /// </summary>
        public double? TraceableDescrepancy { get; set; }

        public StockReportDTO SetHeader(BSMStockVw stock)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMStockVw, StockReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<StockReportDTO>(stock);
        }

        /// <summary>
        /// Maps each BSMTraceableItem to a BSMTraceableItemDTO by member name and returns a new
        /// list in the same order, so three source items give three DTOs. It never touches this
        /// instance's TraceableItems.
        /// </summary>
        public List<BSMTraceableItemDTO> SetTraceableItems(List<BSMTraceableItem> traceItems)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMTraceableItem, BSMTraceableItemDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<List<BSMTraceableItemDTO>>(traceItems);
        }
    }

    /// <summary>
    /// Flat record with no child list, unlike StockReportDTO: stock members plus barcode, lot,
    /// serial and expiry text, all taken from one BSMTraceableStockVw row.
    /// </summary>
    public class TraceableBarcodeReportDTO
    {
        public Int64 ID { get; set; }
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
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        /// <summary>
        /// A bool here as in StockReportDTO; any expiry in text form can only arrive through
        /// ExpiryDateString, since no DateTime expiry member exists.
        /// </summary>
        public bool ExpiryDate { get; set; }
        public double? TraceableDiscrepancy { get; set; }
        public bool TrackOnDespatch { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool Inactive { get; set; }
        /// <summary>
        /// These are strings, so a non-string source member with the same name is converted with
        /// ToString.
        /// </summary>
        public string GS1Barcode { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public string ExpiryDateString { get; set; }

        /// <summary>
        /// All members are scalar, so this one call fills the whole object, with no second call for
        /// items.
        /// </summary>
        public TraceableBarcodeReportDTO SetHeader(BSMTraceableStockVw traceItem)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMTraceableStockVw, TraceableBarcodeReportDTO>();
            });
            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<TraceableBarcodeReportDTO>(traceItem);
        }
    }
}
