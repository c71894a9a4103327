using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMSetting class.
    /// <summary>
    /// Entity DAL for BSMSetting.
    /// </summary>
    public class BSMSetting
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set HandHeldCulture.
        /// </summary>
        public string HandHeldCulture { get; set; }

        /// <summary>
        /// Get/set HandHeldTimeZone.
        /// </summary>
        public string HandHeldTimeZone { get; set; }

        /// <summary>
        /// Get/set HideNonStock.
        /// </summary>
        public bool HideNonStock { get; set; }

        /// <summary>
        /// Get/set ScannerVersion.
        /// </summary>
        public string ScannerVersion { get; set; }

        /// <summary>
        /// Get/set OnlyAllowAllocatedQuantityForPick.
        /// </summary>
        public bool OnlyAllowAllocatedQuantityForPick { get; set; }

        /// <summary>
        /// Get/set ConfirmPickItem.
        /// </summary>
        public bool ConfirmPickItem { get; set; }

        /// <summary>
        /// Get/set LastMineDateTime.
        /// </summary>
        public Nullable<DateTime> LastMineDateTime { get; set; }

        /// <summary>
        /// Get/set LastMineError.
        /// </summary>
        public string LastMineError { get; set; }

        /// <summary>
        /// Get/set HoldStockFromPosting.
        /// </summary>
        public bool HoldStockFromPosting { get; set; }

        /// <summary>
        /// Get/set NextBarcodeNumber.
        /// </summary>
        public string NextBarcodeNumber { get; set; }

        /// <summary>
        /// Get/set PrintDespatchDocketsAutomatically.
        /// </summary>
        public bool PrintDespatchDocketsAutomatically { get; set; }

        /// <summary>
        /// Get/set DespatchPrinter.
        /// </summary>
        public string DespatchPrinter { get; set; }

        /// <summary>
        /// Get/set DespatchLayoutPath.
        /// </summary>
        public string DespatchLayoutPath { get; set; }

        /// <summary>
        /// Get/set DisplaySyncErrorOnHandHeld.
        /// </summary>
        public bool DisplaySyncErrorOnHandHeld { get; set; }

        /// <summary>
        /// Get/set OSVersion.
        /// </summary>
        public Nullable<System.Guid> OSVersion { get; set; }

        /// <summary>
        /// Get/set HandHeldCultureID.
        /// </summary>
        public Nullable<int> HandHeldCultureID { get; set; }

        /// <summary>
        /// Get/set UseSageBarcodes.
        /// </summary>
        public bool UseSageBarcodes { get; set; }

        /// <summary>
        /// Get/set DesktopVersion.
        /// </summary>
        public string DesktopVersion { get; set; }

        /// <summary>
        /// Get/set MobileInstallationFiles.
        /// </summary>
        public byte[] MobileInstallationFiles { get; set; }

        /// <summary>
        /// Get/set MobileAutoUpdateVersion.
        /// </summary>
        public string MobileAutoUpdateVersion { get; set; }

        /// <summary>
        /// Get/set MobileAutoUpdateInstallationFiles.
        /// </summary>
        public byte[] MobileAutoUpdateInstallationFiles { get; set; }

        /// <summary>
        /// Get/set ConfirmDespatchItemsWithScan.
        /// </summary>
        public bool ConfirmDespatchItemsWithScan { get; set; }

        /// <summary>
        /// Get/set SalesOrderMenuOption.
        /// </summary>
        public int SalesOrderMenuOption { get; set; }

        /// <summary>
        /// Get/set CaptureLotNumberOption.
        /// </summary>
        public int CaptureLotNumberOption { get; set; }

        /// <summary>
        /// Get/set DesktopInstallationFile.
        /// </summary>
        public byte[] DesktopInstallationFile { get; set; }

        /// <summary>
        /// Get/set HoldDespatchPosting.
        /// </summary>
        public bool HoldDespatchPosting { get; set; }

        /// <summary>
        /// Get/set LimitPOItemToSupplier.
        /// </summary>
        public bool LimitPOItemToSupplier { get; set; }

        /// <summary>
        /// Get/set ConfirmBOMComponentsWithScan.
        /// </summary>
        public bool ConfirmBOMComponentsWithScan { get; set; }

        /// <summary>
        /// Get/set CheckForGS1Barcode.
        /// </summary>
        public bool CheckForGS1Barcode { get; set; }

        /// <summary>
        /// Get/set DPDIntegration.
        /// </summary>
        public bool DPDIntegration { get; set; }

        /// <summary>
        /// Get/set DPDDirectory.
        /// </summary>
        public string DPDDirectory { get; set; }

        /// <summary>
        /// Get/set DPDAccountNumber.
        /// </summary>
        public string DPDAccountNumber { get; set; }

        /// <summary>
        /// Get/set EnableEPOS.
        /// </summary>
        public bool EnableEPOS { get; set; }

        /// <summary>
        /// Get/set HoldCashPosting.
        /// </summary>
        public bool HoldCashPosting { get; set; }

        /// <summary>
        /// Get/set SummariesEPOSTotals.
        /// </summary>
        public bool SummariesEPOSTotals { get; set; }

        /// <summary>
        /// Get/set EndOfDayPosting.
        /// </summary>
        public bool EndOfDayPosting { get; set; }

        /// <summary>
        /// Get/set LastEPOSSyncDate.
        /// </summary>
        public Nullable<DateTime> LastEPOSSyncDate { get; set; }

        /// <summary>
        /// Get/set TraceableStock.
        /// </summary>
        public bool TraceableStock { get; set; }

        /// <summary>
        /// Get/set HideInactiveStock.
        /// </summary>
        public bool HideInactiveStock { get; set; }

        /// <summary>
        /// Get/set DPDRequestOption.
        /// </summary>
        public int DPDRequestOption { get; set; }

        /// <summary>
        /// Get/set AutoPrintDespatchDockets.
        /// </summary>
        public bool AutoPrintDespatchDockets { get; set; }

        /// <summary>
        /// Get/set ProjectCosting.
        /// </summary>
        public bool ProjectCosting { get; set; }

        /// <summary>
        /// Get/set LogOffAfterEachTransaction.
        /// </summary>
        public bool LogOffAfterEachTransaction { get; set; }

        /// <summary>
        /// Get/set FillTerminalScreen.
        /// </summary>
        public bool FillTerminalScreen { get; set; }

        /// <summary>
        /// Get/set NonactiveTimeoutInMinutes.
        /// </summary>
        public int NonactiveTimeoutInMinutes { get; set; }

        /// <summary>
        /// Get/set DiscountRequiresAdmin.
        /// </summary>
        public bool DiscountRequiresAdmin { get; set; }

        /// <summary>
        /// Get/set PrintGS1Ean128.
        /// </summary>
        public bool PrintGS1Ean128 { get; set; }

        /// <summary>
        /// Get/set GS1CompanyPrefix.
        /// </summary>
        public string GS1CompanyPrefix { get; set; }

        /// <summary>
        /// Get/set NextGS1Barcode.
        /// </summary>
        public int NextGS1Barcode { get; set; }

        /// <summary>
        /// Get/set NextGS1Sequence.
        /// </summary>
        public string NextGS1Sequence { get; set; }

        /// <summary>
        /// Get/set WebAccess.
        /// </summary>
        public bool WebAccess { get; set; }

        /// <summary>
        /// Get/set PalletLocations.
        /// </summary>
        public bool PalletLocations { get; set; }

        /// <summary>
        /// Get/set Locations.
        /// </summary>
        public bool Locations { get; set; }

        /// <summary>
        /// Get/set TraceDateCheck.
        /// </summary>
        public bool TraceDateCheck { get; set; }

        /// <summary>
        /// Get/set DPDOutputRef.
        /// </summary>
        public int DPDOutputRef { get; set; }

        /// <summary>
        /// Get/set MultiProductLocation.
        /// </summary>
        public bool MultiProductLocation { get; set; }

        /// <summary>
        /// Get/set CompanyID.
        /// </summary>
        public string CompanyID { get; set; }

        /// <summary>
        /// Get/set OverReceiptPO.
        /// </summary>
        public bool OverReceiptPO { get; set; }

        /// <summary>
        /// Get/set ScanByCodeFirst.
        /// </summary>
        public bool ScanByCodeFirst { get; set; }

        /// <summary>
        /// Get/set UpdateDespatchIDToInvoice.
        /// </summary>
        public bool UpdateDespatchIDToInvoice { get; set; }

        /// <summary>
        /// Get/set NextSerialNumber.
        /// </summary>
        public Nullable<int> NextSerialNumber { get; set; }

        /// <summary>
        /// Get/set NextSerialPrefix.
        /// </summary>
        public string NextSerialPrefix { get; set; }

        /// <summary>
        /// Get/set AutoAllocateWebOrder.
        /// </summary>
        public bool AutoAllocateWebOrder { get; set; }

        /// <summary>
        /// Get/set UseDraradorLocation.
        /// </summary>
        public bool UseDraradorLocation { get; set; }

        /// <summary>
        /// Get/set DisplayAllItemsOnDespatch.
        /// </summary>
        public bool DisplayAllItemsOnDespatch { get; set; }

        /// <summary>
        /// Get/set DeliveryThreshold.
        /// </summary>
        public decimal DeliveryThreshold { get; set; }

        /// <summary>
        /// Get/set DeliveryNominal.
        /// </summary>
        public string DeliveryNominal { get; set; }

        /// <summary>
        /// Get/set DeliveryTaxCode.
        /// </summary>
        public string DeliveryTaxCode { get; set; }

        /// <summary>
        /// Get/set DeliveryCharge.
        /// </summary>
        public decimal DeliveryCharge { get; set; }

        /// <summary>
        /// Get/set ApplyDeliveryChargeOrders.
        /// </summary>
        public bool ApplyDeliveryChargeOrders { get; set; }

        /// <summary>
        /// Get/set ApplyDeliveryChargeInvoices.
        /// </summary>
        public bool ApplyDeliveryChargeInvoices { get; set; }

        #endregion Entity Properties
    } // End of class BSMSetting.
    #endregion BSMSetting class.
} // End of namespace Galvavio.Data.Core.DAL
