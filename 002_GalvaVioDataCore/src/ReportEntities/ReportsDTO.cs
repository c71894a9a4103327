/*
 * Builds flat report rows for purchase-order goods-in, sales order lines, pallet labels, stock
 * barcodes and despatch transactions, filling them from data-layer views and entities with
 * AutoMapper. Each mapping method builds its own configuration and mapper, copies members matched
 * by name into a brand-new DTO, and returns that new object. The instance the method is called on
 * is not changed, so callers must keep the return value. Members with no matching source member
 * stay at their defaults. The barcode row is built in two steps: SetStockHeader creates it from a
 * stock view, then SetBarcodeHeader writes the barcode record's values into that same object.
 */
using AutoMapper;
using Galvavio.Data.Core.ContractsPCL.DTO;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galvavio.Data.Core.ReportEntities
{
    /// <summary>
    /// Class to print PurchaseOrderGoodsInReport
    /// </summary>
    public class PurchaseOrderGoodsInReportItemDTO
    {
        /// <summary>
        /// Every property here is filled only by name matching in SetTransaction. If a property is
        /// renamed so it no longer matches a member of BSMOutstandingPODetailsVw, it silently stays
        /// at its default, because the configuration is never validated.
        /// </summary>
        public Int64 POPItemID { get; set; }
        public Int64 POPOrderID { get; set; }
        public int? OrderNumber { get; set; }
        public DateTime? OrderDate { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string SupplierPartNumber { get; set; }
        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyDelivered { get; set; }
        public double? QtyDespatch { get; set; }
        public Int64 StockID { get; set; }
        public string Location { get; set; }
        public int? LineCount { get; set; }
        public Int16? ItemNumber { get; set; }
        /// <summary>
        /// QtyOutstanding is copied as the view supplies it. This class does no arithmetic over
        /// QtyOrder, QtyDelivered or QtyAllocated.
        /// </summary>
        public Double? QtyOutstanding { get; set; }
        public Boolean LotTracked { get; set; }
        public Boolean SerialTracked { get; set; }
        /// <summary>
        /// ExpiryDate is declared as bool, so it holds a flag rather than a date value.
        /// </summary>
        public bool ExpiryDate { get; set; }
        public bool TrackOnDespatch { get; set; }
        public bool TrackOnReceipt { get; set; }

        /// <summary>
        /// Loads data from outstanding purchase order details view
        /// </summary>
        /// <param name="tran"></param>
        /// <returns></returns>
        public PurchaseOrderGoodsInReportItemDTO SetTransaction(BSMOutstandingPODetailsVw tran)
        {
            // A new configuration holding the single map from the view to this DTO is built on
            // every call. Nothing is cached or shared between calls, so each call sets up its own
            // map.
            var mappingConfiguration = new MapperConfiguration(cfg => {
                cfg.CreateMap<BSMOutstandingPODetailsVw, PurchaseOrderGoodsInReportItemDTO>();
            });
            Mapper mapper = new Mapper(mappingConfiguration);
            // Map creates a new DTO rather than filling this instance. Properties without a source
            // member of the same name keep their default: null for nullable types, 0 for numbers,
            // false for Boolean.
            PurchaseOrderGoodsInReportItemDTO entity = mapper.Map<PurchaseOrderGoodsInReportItemDTO>(tran);

            // Returns the new object and leaves the instance SetTransaction was called on as it
            // was. For example, new PurchaseOrderGoodsInReportItemDTO().SetTransaction(row) only
            // acts as a factory, and the empty receiver is discarded.
            return entity;
        }
    }

    /// <summary>
    /// DTO class for SalesOrderLines report
    /// </summary>
    public class SalesOrderLinesReportDTO
    {
        /// <summary>
        /// ID and SOPItemID are separate keys. Each is filled only if BSMSalesOrderLineVw exposes a
        /// member with exactly that name.
        /// </summary>
        public Int64 ID { get; set; }
        public Int64 SOPItemID { get; set; }
        public Int64 StockID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public DateTime? OrderDate { get; set; }
        public string Description { get; set; }
        public string StockCode { get; set; }
        public string Location { get; set; }
        public Int16? PrintedCode { get; set; }
        public double? SalesOrderQtyOrdered { get; set; }
        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyDelivered { get; set; }
        public double? QtyDespatch { get; set; }
        /// <summary>
        /// UnAllocatedQuantity, UnDispatchedQuantity, DespatchQuantity and PickableQuantity are not
        /// computed here. Like the other quantities, they come straight from same-named view
        /// members or stay null.
        /// </summary>
        public double? UnAllocatedQuantity { get; set; }
        public double? UnDispatchedQuantity { get; set; }
        public double? DespatchQuantity { get; set; }
        /// <summary>
        /// QuantityPicked and DespatchPendingQty are non-nullable decimals, unlike the double?
        /// quantities around them. With no source value they therefore read as 0 rather than null.
        /// </summary>
        public decimal QuantityPicked { get; set; }
        public Int16? OrderTypeCode { get; set; }
        public Int16? ItemNumber { get; set; }
        public Boolean LotTracked { get; set; }
        public Boolean SerialTracked { get; set; }
        public decimal DespatchPendingQty { get; set; }
        public double? StockQtyInStock { get; set; }
        public double? StockQtyAllocated { get; set; }
        public double? FreeStock { get; set; }
        public string ExtOrderRef { get; set; }
        public double? PickableQuantity { get; set; }

        /// <summary>
        /// UnitSellingPrice and LineTotal are also non-nullable decimals. LineTotal is not derived
        /// from price and quantity anywhere in this class.
        /// </summary>
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        public bool ExpiryDate { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool TrackOnDespatch { get; set; }

        /// StockFields
        public string Barcode { get; set; }
        /// <summary>
        /// The stock fields from here down sit beside the order-line fields in one flat row. They
        /// are filled from the same sales order line view by name, so the view must carry them or
        /// they stay empty.
        /// </summary>
        public string CommodityCode { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebDescription { get; set; }
        public string DeptName { get; set; }
        public Int16? DeptNumber { get; set; }
        public string WebDetails { get; set; }
        public Int16? WebPublish { get; set; }
        public Int16? WebSpecial { get; set; }
        public Double? QtyInStock { get; set; }
        public string SupplierRef { get; set; }
        public string SupplierPartNumber { get; set; }
        public Int16? StockCategory { get; set; }
        public string StockCategoryName { get; set; }
        public string UnitOfSale { get; set; }
        public double? UnitWeight { get; set; }


        /// <summary>
        /// Loads data from sales order line view
        /// </summary>
        /// <param name="tran"></param>
        /// <returns></returns>
        public SalesOrderLinesReportDTO SetSOPTransaction(BSMSalesOrderLineVw tran)
        {
            // As in the other DTOs, the mapping is set up on each call, here from the sales order
            // line view.
            var mappingConfiguration = new MapperConfiguration(cfg => {
                cfg.CreateMap<BSMSalesOrderLineVw, SalesOrderLinesReportDTO>();
            });
            Mapper mapper = new Mapper(mappingConfiguration);
            // The result is a new DTO, so the instance SetSOPTransaction is called on is not
            // modified.
            SalesOrderLinesReportDTO entity = mapper.Map<SalesOrderLinesReportDTO>(tran);

            return entity;
        }
    }

    /// <summary>
    /// Pallet label
    /// </summary>
    public class PalletLabelReportDTO
    {
        public Int64 ID { get; set; }
        public string StockCode { get; set; }
        /// <summary>
        /// SetPalletLabelHeader sets ItemCode explicitly from StockCode after mapping. Once it
        /// returns, both properties hold the same code.
        /// </summary>
        public string ItemCode { get; set; }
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
        public Int16? WebPublish { get; set; }
        public Int16? WebSpecial { get; set; }
        public string IntrastatCommodityCode { get; set; }
        public string IntrastatImportDuty { get; set; }
        public Int16? IgnoreStockLevelFlag { get; set; }
        public Int16? DeptNumber { get; set; }
        public string DeptName { get; set; }
        public string TaxCode { get; set; }
        public Int16? AssemblyLevel { get; set; }
        public Int16? LinkLevel { get; set; }
        public Int16? StockCategory { get; set; }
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
        public Int16? HasNoComponents { get; set; }
        public string HasBom { get; set; }
        public string Barcode { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public Boolean LotTracked { get; set; }
        public Boolean SerialTracked { get; set; }
        public Boolean ExpiryDate { get; set; }
        public Boolean TrackOnDespatch { get; set; }
        public Boolean TrackOnReceipt { get; set; }
        public Boolean Inactive { get; set; }
        /// <summary>
        /// TrackedItem is the only nullable flag in this block. It can be null where the other
        /// Boolean flags default to false.
        /// </summary>
        public Boolean? TrackedItem { get; set; }
        public Boolean MixedProduct { get; set; }

        /// <summary>
        /// Loads data from Stock entity
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public PalletLabelReportDTO SetPalletLabelHeader(BSMStockVw stock)
        {
            // The configuration here maps the stock view onto a pallet label row. As elsewhere, it
            // is rebuilt on every call.
            var mappingConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMStockVw, PalletLabelReportDTO>();
            });
            Mapper mapper = new Mapper(mappingConfiguration);
            // Members such as StockCode, Description and the stock quantities are filled by name
            // from BSMStockVw. Any without a counterpart stay at their defaults.
            PalletLabelReportDTO report = mapper.Map<PalletLabelReportDTO>(stock);

            // This runs after Map, so the explicit copy wins over anything mapping put into
            // ItemCode. A null stock makes this line throw a NullReferenceException at the latest.
            report.ItemCode = stock.StockCode;
 
            return report;
        }
    }

    /// <summary>
    /// DataSource class for StockBarcodeReport
    /// </summary>
    public class BarcodeReportDTO
    {
        /// <summary>
        /// Neither method in this class assigns PrintQueueID explicitly. It stays 0 unless mapping
        /// from the stock view finds a member of that name.
        /// </summary>
        public Int64 PrintQueueID { get; set; }

        /// <summary>
        /// SetBarcodeHeader assigns BarcodeID from the barcode's ID, and the same value also
        /// overwrites ID.
        /// </summary>
        public Int64 BarcodeID { get; set; }

        /// StockFields
        public Int64 StockID { get; set; }
        /// <summary>
        /// Barcode may first be filled by name from the stock view. SetBarcodeHeader then replaces
        /// it with the barcode record's text.
        /// </summary>
        public string Barcode { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string UnitOfSale { get; set; }
        public string NominalCode { get; set; }
        public string SupplierRef { get; set; }
        public string SupplierPartNumber { get; set; }
        public string Location { get; set; }
        public decimal? Multiplier { get; set; }
        public string CommodityCode { get; set; }
        public double? SalesPrice { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebImageFile { get; set; }
        public Int16? WebPublish { get; set; }
        public Int16? WebSpecial { get; set; }
        public string IntrastatCommodityCode { get; set; }
        public string IntrastatImportDuty { get; set; }
        public Int16? IgnoreStockLevelFlag { get; set; }
        public Int16? DeptNumber { get; set; }
        public string DeptName { get; set; }
        public string TaxCode { get; set; }
        public Int16? AssemblyLevel { get; set; }
        public Int16? LinkLevel { get; set; }
        public Int16? StockCategory { get; set; }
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
        public Int16? HasNoComponents { get; set; }
        public string HasBom { get; set; }
        /// <summary>
        /// Required quantity
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// CustomerTaxRate
        /// </summary>
        public double? TaxRate { get; set; }
        /// <summary>
        /// SalesPriceIncTax
        /// </summary>
        public double? SalesPriceIncTax { get; set; }
        /// <summary>
        /// file Image
        /// </summary>
        public byte[] FileImage { get; set; }



        /// BarcodeFields
        public Int64 ID { get; set; }
        /// <summary>
        /// Barcode1 holds the barcode text under the Barcode entity's own member name.
        /// SetBarcodeHeader writes the same text into both Barcode1 and Barcode.
        /// </summary>
        public string Barcode1 { get; set; }
        public Boolean Deleted { get; set; }
        public Boolean IsSageBarcode { get; set; }
        public Boolean IsGTINBarcode { get; set; }

        /// <summary>
        /// Neither method assigns QuantityToPrint or BSMTransactionID explicitly. They stay 0
        /// unless the stock view has members with these names.
        /// </summary>
        public Int32 QuantityToPrint { get; set; }
        public Int64 BSMTransactionID { get; set; }

        /// <summary>
        /// Loads data from Stock entity
        /// </summary>
        /// <param name="stock"></param>
        public BarcodeReportDTO SetStockHeader(BSMStockVw stock)
        {
            // Only a map from the stock view to this DTO is configured here. Barcode-specific
            // members are left for SetBarcodeHeader to fill.
            var mappingConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMStockVw, BarcodeReportDTO>();
            });
            Mapper mapper = new Mapper(mappingConfiguration);
            // Mapping by name also copies the stock view's ID into ID, because both types have a
            // member called ID.
            BarcodeReportDTO report = mapper.Map<BarcodeReportDTO>(stock);

            // The stock key goes into StockID explicitly. ID holds it too until SetBarcodeHeader
            // overwrites ID with the barcode key. Example: stock 42 and barcode 7 leave StockID
            // 42, ID 7 and BarcodeID 7 after both calls.
            report.StockID = stock.ID;

            // Returns the new DTO. The instance SetStockHeader is called on is not touched.
            return report;
        }

        /// <summary>
        /// mapping path from barcode
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public BarcodeReportDTO SetBarcodeHeader(BarcodeReportDTO entity, Barcode barcode)
        {
            // Works on the entity passed in, not on this instance, and returns that same object.
            // It layers barcode values over whatever the entity already holds, such as the stock
            // fields from SetStockHeader. A null entity or barcode throws a
            // NullReferenceException.
            entity.Barcode1 = barcode.Barcode1;
            // Barcode gets the same text, replacing any value mapped from the stock view.
            entity.Barcode = barcode.Barcode1;
            entity.IsSageBarcode = barcode.IsSageBarcode;
            entity.IsGTINBarcode = barcode.IsGTINBarcode;
            // ID and BarcodeID both receive the barcode's key, so ID loses the stock ID that
            // mapping put there.
            entity.ID = barcode.ID;
            entity.BarcodeID = barcode.ID;
            // Deleted is copied as-is, and deleted barcodes are not filtered out here.
            entity.Deleted = barcode.Deleted;
            return entity;
        }
    }

    /// <summary>
    /// DTO class for DespatchTransactionReport
    /// </summary>
    public class DespatchTransactionReportDTO
    {
        //Transaction Fields
        public Int64 ID { get; set; }
        /// <summary>
        /// SetTransaction fills these transaction fields from BSMTransactionVw, and
        /// SetSOPTransaction fills them from SOPItem where names match. Each method produces its
        /// own new object, and neither merges its result with the other.
        /// </summary>
        public string BatchReference { get; set; }
        public Int64? UserID { get; set; }
        public Int64 TranTypeID { get; set; }
        public Int64? CustomerID { get; set; }
        public Int64? SupplierID { get; set; }
        public Int64? ProjectID { get; set; }
        public Int64? StockID { get; set; }
        public Int64? SalesOrderID { get; set; }
        public Int64? SalesOrderItemID { get; set; }
        public Int64? PurchaseOrderID { get; set; }
        public Int64? PurchaseOrderItemID { get; set; }
        public int? SalesOrderNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public DateTime? TranDate { get; set; }
        public decimal? Quantity { get; set; }
        public string Location { get; set; }
        public string NewLocation { get; set; }
        public decimal? RecordedStockLevel { get; set; }
        public string Notes { get; set; }
        public decimal? OldPrice { get; set; }
        public decimal? NewPrice { get; set; }
        /// <summary>
        /// These Boolean flags are non-nullable, so a source without a matching member leaves them
        /// false.
        /// </summary>
        public Boolean StockOverRide { get; set; }
        public Boolean HasError { get; set; }
        public Boolean Confirmed { get; set; }
        public Boolean Posted { get; set; }
        public Boolean Deleted { get; set; }
        public string ErrorText { get; set; }

        public string PostedReference { get; set; }

        /// <summary>
        /// Post to sage status
        /// </summary>
        public int? MiningStatus { get; set; }
        /// <summary>
        /// Date in sage
        /// </summary>
        public DateTime? DatePosted { get; set; }
        /// <summary>
        /// Post to sage pending
        /// </summary>
        public Boolean PostPending { get; set; }

        ///extra fields, from joins

        public string TransTypeDecription { get; set; }
        /// <summary>
        /// UserName and the other joined fields below are filled only when the source carries
        /// members of the same names. The mapping performs no joins itself.
        /// </summary>
        public string UserName { get; set; }

        /// project
        public string ProjectReference { get; set; }
        public string ProjectName { get; set; }
        public string ProjectDescription { get; set; }

        // Supplier
        public string SupplierCode { get; set; }
        public string SupplierName { get; set; }

        /// stock
        public string StockCode { get; set; }
        public string StockDescription { get; set; }
        public string StockUnitOfSale { get; set; }

        // Customer
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }

        //Customer delivery
        public Int64? CustomerDeliveryAddressID { get; set; }
        /// <summary>
        /// The delivery name and address lines come from same-named source members. Nothing here
        /// falls back to the customer address when they are empty.
        /// </summary>
        public string DeliveryName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryAddress3 { get; set; }
        public string DeliveryAddress4 { get; set; }
        public string DeliveryAddress5 { get; set; }
        //Customer Address
        public string CustomerAddress1 { get; set; }
        public string CustomerAddress2 { get; set; }
        public string CustomerAddress3 { get; set; }
        public string CustomerAddress4 { get; set; }
        public string CustomerAddress5 { get; set; }

        /// <summary>
        /// CAddress1 to CAddress5 are a separate set from both CustomerAddress and DeliveryAddress.
        /// Each is filled only from a source member with that exact name.
        /// </summary>
        public string CAddress1 { get; set; }
        public string CAddress2 { get; set; }
        public string CAddress3 { get; set; }
        public string CAddress4 { get; set; }
        public string CAddress5 { get; set; }
        public string ContactName { get; set; }

        /// pop and sop
        public Int16? ItemNumber { get; set; }
        public string Reference { get; set; }
        public Boolean PostToSage { get; set; }
        public Boolean DespatchSalesOrder { get; set; }

        public DateTime? SageDate { get; set; }
        public DateTime? LastUpdated { get; set; }
        public DateTime? CreatedDate { get; set; }
        /// <summary>
        /// CreatedTime is a non-nullable DateTime. With no matching source member it stays
        /// DateTime.MinValue, while CreatedDate beside it would stay null.
        /// </summary>
        public DateTime CreatedTime { get; set; }
        public Int64? BaseTransactionID { get; set; }
        public string BaseTransactionStockCode { get; set; }
        public Boolean HoldPosting { get; set; }
        public string ExtOrderRef { get; set; }
        /// <summary>
        /// QuantityRemaining is copied from the source, not calculated from Quantity or the order
        /// quantities.
        /// </summary>
        public decimal? QuantityRemaining { get; set; }

        /// <summary>
        /// ProjectCostCart
        /// </summary>
        public Int64? ProjectCostCodeID { get; set; }
        /// <summary>
        /// ProjectReourceID
        /// </summary>
        public Int64? ProjectResourceID { get; set; }
        /// <summary>
        /// ProjectCostCodeReference
        /// </summary>
        public string ProjectCostCodeReference { get; set; }
        /// <summary>
        /// ProjectCostCodeDescription
        /// </summary>
        public string ProjectCostCodeDescription { get; set; }
        /// <summary>
        /// ProjectResourceReference
        /// </summary>
        public string ProjectResourceReference { get; set; }
        /// <summary>
        /// ProjectResourceName
        /// </summary>
        public string ProjectResourceName { get; set; }
        /// <summary>
        /// ProjectResourceRate
        /// </summary>
        public Decimal? ProjectResourceRate { get; set; }
        /// <summary>
        /// StartDateTime
        /// </summary>
        public DateTime? StartDateTime { get; set; }
        /// <summary>
        /// EndDateTime
        /// </summary>
        public DateTime? EndDateTime { get; set; }

        //stock
        public double? QtyOnOrder { get; set; }

        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }

        public Boolean LotTracked { get; set; }
        public Boolean SerialTracked { get; set; }
        /// <summary>
        /// Here the expiry flag is named HasExpiryDate, unlike ExpiryDate in the other DTOs. A
        /// source member named only ExpiryDate does not fill it.
        /// </summary>
        public Boolean HasExpiryDate { get; set; }
        /// <summary>
        /// TrackedItem is non-nullable here, unlike in PalletLabelReportDTO, so a missing value
        /// reads as false.
        /// </summary>
        public Boolean TrackedItem { get; set; }

        //pop and sop Fields
        public int OrderNumber { get; set; }
        public string JobNumber { get; set; }
        public Int16? ServiceFlag { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }

        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyDelivered { get; set; }
        public double? QtyDespatch { get; set; }
        public double? QtyLastDespatch { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// As in the sales order lines row, these prices are non-nullable decimals and read 0 when
        /// the source lacks them.
        /// </summary>
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        public double? UnitWeight { get; set; }
        public string IntrastatCommodityCode { get; set; }
        public string Barcode { get; set; }
        public string IntrastatImportDuty { get; set; }

        public string NominalCode { get; set; }

        /// <summary>
        /// DespatchTraceableTransactions
        /// </summary>
        public List<BSMTraceableTransaction> DespatchTraceableTransactions { get; set; }

        /// <summary>
        /// Loads data from Transaction entity
        /// </summary>
        /// <param name="tran"></param>
        /// <returns></returns>
        public DespatchTransactionReportDTO SetTransaction(BSMTransactionVw tran)
        {
            // The configuration holds only the transaction view map and is rebuilt on each call.
            var mappingConfiguration = new MapperConfiguration(cfg => {
                cfg.CreateMap<BSMTransactionVw, DespatchTransactionReportDTO>();
            });
            Mapper mapper = new Mapper(mappingConfiguration);
            // Returns a new DTO straight from Map, leaving this instance untouched. Neither method
            // assigns DespatchTraceableTransactions explicitly.
            return mapper.Map<DespatchTransactionReportDTO>(tran);
        }

        /// <summary>
        /// Loads data from sales order item entity
        /// </summary>
        /// <param name="tran"></param>
        /// <returns></returns>
        public DespatchTransactionReportDTO SetSOPTransaction(SOPItem tran)
        {
            // A separate configuration maps a sales order item onto the same DTO shape.
            var mappingConfiguration = new MapperConfiguration(cfg => {
                cfg.CreateMap<SOPItem, DespatchTransactionReportDTO>();

            });
            Mapper mapper = new Mapper(mappingConfiguration);
            // Only DTO members whose names match SOPItem members are set, and all others keep
            // their defaults. The joined customer, project and user fields therefore stay empty
            // unless SOPItem itself has members with those names.
            return mapper.Map<DespatchTransactionReportDTO>(tran);
        }
    }
}
