/*
 * Describes a stock item in full: codes, prices, quantities, web and Intrastat data, pallet and
 * production links, and lot or serial tracking flags. Computed properties derive free stock and
 * which kind of tracking applies from the stored fields, and they are recalculated on every read.
 */
using System;
using Galvavio.Common.Constants;

namespace Galvavio.Common.DTO
{
    public class StockItemDTO
    {
        public long ID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public string SupplierRef { get; set; }
        public double QtyInStock { get; set; }
        public double QtyOnOrder { get; set; }
        public double QtyAllocated { get; set; }
        public double SalesPrice { get; set; }
        public double AverageCostPrice { get; set; }
        /// <summary>
        /// FreeStock subtracts allocated from in-stock each time it is read: 20 in stock with 25
        /// allocated gives -5.
        /// </summary>
        public double FreeStock { get { return QtyInStock - QtyAllocated; } }
        public string UnitOfSale { get; set; }
        /// <summary>
        /// BSMPalletID and the Pallet object are set independently, and nothing here keeps them
        /// consistent.
        /// </summary>
        public Nullable<long> BSMPalletID { get; set; }
        public Nullable<long> BSMProductionID { get; set; }
        public bool ExpiryDate { get; set; }
        public bool MixedProduct { get; set; }
        public StockScanTypeEnum ScanType { get; set; }
        public PalletDTO Pallet { get; set; }
        public string CommodityCode { get; set; }
        public string WebDescription { get; set; }
        public string WebDetails { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebImageFile { get; set; }
        public Nullable<short> WebPublish { get; set; }
        public Nullable<short> WebSpecial { get; set; }
        public string IntrastatCommodityCode { get; set; }
        public string IntrastatImportDuty { get; set; }
        public Nullable<short> IgnoreStockLevelFlag { get; set; }
        public Nullable<short> DeptNumber { get; set; }
        public string DeptName { get; set; }
        public string TaxCode { get; set; }
        public Nullable<short> AssemblyLevel { get; set; }
        public Nullable<short> LinkLevel { get; set; }
        public Nullable<short> StockCategory { get; set; }
        public string StockCategoryName { get; set; }
        public Nullable<DateTime> StockTakeDate { get; set; }
        public Nullable<double> LastPurchasePrice { get; set; }
        public Nullable<double> LastDiscountPurchasePrice { get; set; }
        public Nullable<double> QtyLastOrder { get; set; }
        public Nullable<double> QtyReorder { get; set; }
        public Nullable<double> QtyReorderLevel { get; set; }
        public Nullable<double> QtyLastStockTake { get; set; }
        public Nullable<double> QtyMakeup { get; set; }
        public Nullable<DateTime> LastSaleDate { get; set; }
        public Nullable<DateTime> LastPurchaseDate { get; set; }
        public Nullable<double> UnitWeight { get; set; }
        public Nullable<short> HasNoComponents { get; set; }
        public string HasBom { get; set; }
        public string Barcode { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool Inactive { get; set; }
        /// <summary>
        /// TrackedItem is a stored nullable flag, not tied to IsTrackedItem or to the lot and
        /// serial fields.
        /// </summary>
        public Nullable<bool> TrackedItem { get; set; }
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool TrackOnDespatch { get; set; }


        /// <summary>
        /// True only when lot or serial tracking is on and neither TrackOnReceipt nor
        /// TrackOnDespatch is set: LotTracked with TrackOnDespatch true gives false, while
        /// LotTracked alone gives true.
        /// </summary>
        public bool IsFullTrackedItem {
            get {
                return (this.LotTracked || this.SerialTracked) && this.TrackOnReceipt == false && this.TrackOnDespatch == false;
            }
        }
        /// <summary>
        /// True whenever lot or serial tracking is on, regardless of when tracking applies.
        /// </summary>
        public bool IsTrackedItem {
            get {
                return SerialTracked || LotTracked;
            }
        }
        /// <summary>
        /// Serial counterpart of IsFullLotTracking: SerialTracked true with both TrackOn flags
        /// false gives true, and setting either TrackOn flag gives false.
        /// </summary>
        public bool IsFullSerialTracking {
            get {
                return SerialTracked && TrackOnReceipt == false && TrackOnDespatch == false;
            }
        }
        /// <summary>
        /// Lot-only form of IsFullTrackedItem; an item that is both lot and serial tracked can
        /// return true here and from IsFullSerialTracking.
        /// </summary>
        public bool IsFullLotTracking {
            get {
                return LotTracked && TrackOnReceipt == false && TrackOnDespatch == false;
            }
        }
    }
}
