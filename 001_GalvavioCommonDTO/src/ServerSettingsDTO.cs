/*
 * Bundles server-wide settings: handheld culture and time zone, pick and despatch rules, barcode
 * counters, printing, courier and EPOS options, version strings and installer bytes. Every member
 * is a plain auto-property, so the class enforces no ranges and no relations between settings.
 */
using System;
using Newtonsoft.Json;

namespace Galvavio.Common.DTO
{
    public class ServerSettingsDTO
    {
        public long ID { get; set; }
        public string HandHeldCulture { get; set; }
        public string HandHeldTimeZone { get; set; }
        public bool HideNonStock { get; set; }
        public string ScannerVersion { get; set; }
        public bool OnlyAllowAllocatedQuantityForPick { get; set; }
        public bool ConfirmPickItem { get; set; }
        /// <summary>
        /// LastMineDateTime and LastEPOSSyncDate are nullable, so null means no recorded time
        /// rather than a default date.
        /// </summary>
        public DateTime? LastMineDateTime { get; set; }
        public string LastMineError { get; set; }
        public bool HoldStockFromPosting { get; set; }
        /// <summary>
        /// Barcode counters use mixed types: NextBarcodeNumber and NextGS1Sequence are strings
        /// while NextGS1Barcode is an int, so incrementing them follows different rules.
        /// </summary>
        public string NextBarcodeNumber { get; set; }
        public bool PrintDespatchDocketsAutomatically { get; set; }
        public string DespatchPrinter { get; set; }
        public string DespatchLayoutPath { get; set; }
        public bool DisplaySyncErrorOnHandHeld { get; set; }
        /// <summary>
        /// OSVersion is a nullable Guid and HandHeldCultureID is a nullable int, and both may be
        /// null while the HandHeldCulture string is set.
        /// </summary>
        public Guid? OSVersion { get; set; }
        public int? HandHeldCultureID { get; set; }
        public bool UseSageBarcodes { get; set; }
        public string DesktopVersion { get; set; }
        /// <summary>
        /// Installer payloads travel as byte arrays inside the settings object, so serialising it
        /// carries their full size.
        /// </summary>
        public byte[] MobileInstallationFiles { get; set; }
        public string MobileAutoUpdateVersion { get; set; }
        public byte[] MobileAutoUpdateInstallationFiles { get; set; }
        public bool ConfirmDespatchItemsWithScan { get; set; }
        /// <summary>
        /// Option fields such as SalesOrderMenuOption, CaptureLotNumberOption, DPDRequestOption and
        /// DPDOutputReference are plain ints, and no range is checked here.
        /// </summary>
        public int SalesOrderMenuOption { get; set; }
        public int CaptureLotNumberOption { get; set; }
        public byte[] DesktopInstallationFile { get; set; }
        public bool HoldDespatchPosting { get; set; }
        public bool LimitPOItemToSupplier { get; set; }
        public bool ConfirmBOMComponentsWithScan { get; set; }
        public bool CheckForGS1Barcode { get; set; }
        public bool DPDIntegration { get; set; }
        public string DPDDirectory { get; set; }
        public string DPDAccountNumber { get; set; }
        public bool EnableEPOS { get; set; }
        public bool HoldCashPosting { get; set; }
        public bool SummariesEPOSTotals { get; set; }
        public bool EndOfDayPosting { get; set; }
        public DateTime? LastEPOSSyncDate { get; set; }
        public bool TraceableStock { get; set; }
        public bool HideInactiveStock { get; set; }
        public int DPDRequestOption { get; set; }
        public bool AutoPrintDespatchDockets { get; set; }
        public bool ProjectCosting { get; set; }
        public bool LogOffAfterEachTransaction { get; set; }
        public bool FillTerminalScreen { get; set; }
        /// <summary>
        /// Any int is accepted, including zero or negative values.
        /// </summary>
        public int NonactiveTimeoutInMinutes { get; set; }
        public bool DiscountRequiresAdmin { get; set; }
        public bool PrintGS1Ean128 { get; set; }
        public string GS1CompanyPrefix { get; set; }
        public int NextGS1Barcode { get; set; }
        public string NextGS1Sequence { get; set; }
        public bool WebAccess { get; set; }
        public bool PalletLocations { get; set; }
        public bool Locations { get; set; }
        public bool TraceDateCheck { get; set; }
        public int DPDOutputReference { get; set; }
        public bool MultiProductLocation { get; set; }
        public bool OverReceiptPO { get; set; }
        public bool ScanByCodeFirst { get; set; }
        public bool UpdateDespatchIDToInvoice { get; set; }
        public bool DisplayAllItemsOnDespatch { get; set; }
    }
}
