/*
 * Reads and writes the BSMSetting table as one settings row: Get and GetAsync take the first row,
 * and the setters insert a row only when none is found. Inherited members such as GetAll, Insert,
 * Update, SaveChanges and GetDateTime work through the context handed to the base constructor.
 * GetAsync, GetDeviceLicenseCount, GetLastMineSetting and UpdateSettings query a second context
 * held in _dataContext. Entities loaded through one context are not tracked by the other, so each
 * change is saved by the SaveChanges of the context it was loaded from.
 */
using Galvavio.Data.Core.DAL;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using static CoreBase.Data.EF.BaseEnums;

namespace Galvavio.Data.Core.BLL
{
  public class BSMSettingBLL : GalvavioEntityModel<BSMSetting>
  {
    /// <summary>
    /// Names the integers 0, 1 and 2 in declaration order; SetSettings takes the menu choice as a
    /// plain int (sopMenu) and stores it without checking it against this range.
    /// </summary>
    public enum SalesOrderMenuOptions
    {
      DespatchOnly,
      PickDespatch,
      FullMenu
    }
    /// <summary>
    /// Pick is 0 and Despatch 1; SetSettings receives this choice as the int traceableSetting and
    /// stores it unchecked.
    /// </summary>
    public enum CaptureTraceableOptions
    {
      Pick,
      Despatch
    }

    /// <summary>
    /// A second context, separate from the one passed to the base, used by the async queries and by
    /// UpdateSettings.
    /// </summary>
    private GalvavioDataContext _dataContext;

    public BSMSettingBLL()
      : base(new GalvavioDataContext())
    {
      _dataContext = GalvavioDataContext.CreateDataContext();
    }

    public BSMSetting Get()
    {
      // Returns the first settings row, or null when the table is empty; the setters rely on this
      // null to choose insert over update.
      return GetAll().FirstOrDefault();
    }

    public async Task<BSMSetting> GetAsync()
    {
      return await _dataContext.BSMSetting.FirstOrDefaultAsync();
    }

    public async Task<DateTime> GetServerDate()
    {
      return await GetDateTime();
    }

    /// <summary>
    /// Turns OSVersion from the first settings row into a count through GuidToInt. A missing row or
    /// a null OSVersion gives 1, and any exception from the query or the conversion is swallowed
    /// and also gives 1.
    /// </summary>
    internal async Task<int> GetDeviceLicenseCount()
    {
      try
      {
        Guid? chosenGuid = await _dataContext.BSMSetting.Select(s => s.OSVersion).FirstOrDefaultAsync();
        var license = chosenGuid.HasValue ? GuidToInt(chosenGuid.Value) : 1;
        return license;
      }
      catch
      {
        return 1; //just incase 
      }
    }

    private int GuidToInt(Guid value)
    {
      // Reads the first eight bytes of the Guid's byte array as a double, subtracts the fixed
      // constant and converts to int; Convert.ToInt32 rounds to the nearest whole number, halves
      // to even, and throws OverflowException outside int range, which the caller turns into 1.
      return Convert.ToInt32(BitConverter.ToDouble(value.ToByteArray(), 0) - 0.2356942718);
    }

    /// <summary>
    /// Changes only the three hand-held culture fields, creating the row with just these values
    /// when none exists, then saves through the base context.
    /// </summary>
    public void SetCultureAndTimeZone(string culture, string timeZone, int cultureID)
    {
      var setting = Get();
      if (setting == null)
      {
        setting = new BSMSetting
        {
          HandHeldCulture = culture,
          HandHeldTimeZone = timeZone,
          HandHeldCultureID = cultureID
        };

        Insert(setting);
      }
      else
      {
        setting.HandHeldCulture = culture;
        setting.HandHeldTimeZone = timeZone;
        setting.HandHeldCultureID = cultureID;

        Update(setting);
      }

      SaveChanges();
    }

    /// <summary>
    /// Finds the next unused barcode number and stores it back as NextBarcodeNumber. The stored
    /// text goes through Convert.ToInt64, so null starts the search at 0 and non-numeric text
    /// throws FormatException. Because the counter is raised before each lookup, the stored value
    /// itself is never returned: with "100" stored, 101 taken and 102 free, it saves "102" and
    /// returns 102, and the next call starts at 103. With no settings row it returns 0.
    /// </summary>
    public async Task<long> IncrementNextBarcodeNumber()
    {
      var currentBarcodeNumber = 0L;

      var oSetting = Get();

      if (oSetting != null)
      {
        using (var bll = new BarcodeBLL())
        {
          currentBarcodeNumber = Convert.ToInt64(oSetting.NextBarcodeNumber);

          // The body is empty because the increment inside the condition moves the candidate
          // forward until DoesBarcodeAlreadyExist returns false.
          while (await bll.DoesBarcodeAlreadyExist((++currentBarcodeNumber).ToString()))
          {
          }

          oSetting.NextBarcodeNumber = currentBarcodeNumber.ToString();
        }
        Update(oSetting);
      }
      this.SaveChanges();
      return currentBarcodeNumber;
    }

    public async Task<string> GetLastMineSetting()
    {
      // Yields LastMineError only from a row whose DisplaySyncErrorOnHandHeld is true, so the
      // result is null when that flag is off or no row exists.
      return await _dataContext.BSMSetting.Where(s => s.DisplaySyncErrorOnHandHeld).Select(m => m.LastMineError).FirstOrDefaultAsync();
    }

    /// <summary>
    /// Overwrites the listed fields from the arguments, creating the row if none exists. Fields not
    /// assigned here, such as OverReceiptPO, DeliveryCharge or OSVersion, keep their stored values
    /// on update and their defaults on insert. nextDefaultBarcode must not be null, since ToString
    /// is called on it.
    /// </summary>
    public void SetSettings(
        bool confirmPickItem,
        bool onlyAllowAllocatedQuantityForPick,
        bool holdStockFromPosting,
        string nextDefaultBarcode,
        bool printDespatchDocketsAutomatically,
        string despatchPrinter,
        string despatchLayoutPath,
        bool displaySyncErrorOnHandHeld,
        bool despatchWithScan,
        int sopMenu,
        int traceableSetting,
        bool HoldDespatchPosting,
        bool limitPOItemToSupplier,
        bool bomComponentsScan,
        bool checkForGS1Barcode,
        bool dpdIntegration,
        string dpdDirectory,
        string dpdAccountCode,
        bool traceableStock,
        bool hideInactiveStock,
        int dPDRequestOption,
        bool autoPrintDespatchDockets,
        bool projectCosting,
        bool printGS1Ean128,
        string gs1CompanyPrefix,
        string gs1NextSequence,
        bool webAccess,
        bool palletLocations,
        bool locations,
        bool traceDateCheck,
        bool useSageBarcodes,
        string culture,
        string timeZone,
        int cultureID,
        int dpdOutputReference,
        bool multiProductPerLocation)
    {
      var setting = Get();

      var insert = false;
      if (setting == null)
      {
        setting = new BSMSetting();
        insert = true;
      }

      setting.ConfirmPickItem = confirmPickItem;
      setting.OnlyAllowAllocatedQuantityForPick = onlyAllowAllocatedQuantityForPick;
      setting.HoldStockFromPosting = holdStockFromPosting;
      setting.NextBarcodeNumber = nextDefaultBarcode.ToString();
      setting.PrintDespatchDocketsAutomatically = printDespatchDocketsAutomatically;
      setting.DespatchLayoutPath = despatchLayoutPath;
      setting.DespatchPrinter = despatchPrinter;
      setting.DisplaySyncErrorOnHandHeld = displaySyncErrorOnHandHeld;
      setting.ConfirmDespatchItemsWithScan = despatchWithScan;
      setting.SalesOrderMenuOption = sopMenu;
      setting.CaptureLotNumberOption = traceableSetting;
      setting.HoldDespatchPosting = HoldDespatchPosting;
      setting.LimitPOItemToSupplier = limitPOItemToSupplier;
      setting.ConfirmBOMComponentsWithScan = bomComponentsScan;
      setting.CheckForGS1Barcode = checkForGS1Barcode;
      setting.DPDIntegration = dpdIntegration;
      setting.DPDDirectory = dpdDirectory;
      setting.DPDAccountNumber = dpdAccountCode;
      setting.TraceableStock = traceableStock;
      setting.HideInactiveStock = hideInactiveStock;
      setting.DPDRequestOption = dPDRequestOption;
      setting.AutoPrintDespatchDockets = autoPrintDespatchDockets;
      setting.ProjectCosting = projectCosting;
      setting.PrintGS1Ean128 = printGS1Ean128;
      setting.GS1CompanyPrefix = gs1CompanyPrefix;
      setting.NextGS1Sequence = gs1NextSequence;
      setting.WebAccess = webAccess;
      setting.PalletLocations = palletLocations;
      setting.TraceDateCheck = traceDateCheck;
      setting.Locations = locations;
      setting.UseSageBarcodes = useSageBarcodes;
      setting.HandHeldCulture = culture;
      setting.HandHeldTimeZone = timeZone;
      setting.HandHeldCultureID = cultureID;
      setting.DPDOutputRef = dpdOutputReference;
      setting.MultiProductLocation = multiProductPerLocation;

      if (insert)
      {
        Insert(setting);
      }
      else
      {
        Update(setting);
      }

      SaveChanges();
    }

    /// <summary>
    /// Matches the stored row by the ID of the given setting. When none is found, the given object
    /// itself is added; otherwise the listed fields are copied onto the tracked row, and fields
    /// left out, such as OSVersion and LastMineError, keep their stored values.
    /// </summary>
    public async Task<BSMSetting> UpdateSettings(BSMSetting setting)
    {
      bool insert = false;

      var currentSetting = await _dataContext.BSMSetting.Where(x => x.ID == setting.ID).FirstOrDefaultAsync();

      if (currentSetting == null)
      {
        insert = true;
        currentSetting = new BSMSetting();
        currentSetting = setting;
      }
      else
      {
        currentSetting.ConfirmPickItem = setting.ConfirmPickItem;
        currentSetting.OnlyAllowAllocatedQuantityForPick = setting.OnlyAllowAllocatedQuantityForPick;
        currentSetting.HoldStockFromPosting = setting.HoldStockFromPosting;
        currentSetting.NextBarcodeNumber = setting.NextBarcodeNumber;
        currentSetting.PrintDespatchDocketsAutomatically = setting.PrintDespatchDocketsAutomatically;
        currentSetting.DespatchLayoutPath = setting.DespatchLayoutPath;
        currentSetting.DespatchPrinter = setting.DespatchPrinter;
        currentSetting.DisplaySyncErrorOnHandHeld = setting.DisplaySyncErrorOnHandHeld;
        currentSetting.ConfirmDespatchItemsWithScan = setting.ConfirmDespatchItemsWithScan;
        currentSetting.SalesOrderMenuOption = setting.SalesOrderMenuOption;
        currentSetting.CaptureLotNumberOption = setting.CaptureLotNumberOption;
        currentSetting.HoldDespatchPosting = setting.HoldDespatchPosting;
        currentSetting.LimitPOItemToSupplier = setting.LimitPOItemToSupplier;
        currentSetting.ConfirmBOMComponentsWithScan = setting.ConfirmBOMComponentsWithScan;
        currentSetting.CheckForGS1Barcode = setting.CheckForGS1Barcode;
        currentSetting.DPDIntegration = setting.DPDIntegration;
        currentSetting.DPDDirectory = setting.DPDDirectory;
        currentSetting.DPDAccountNumber = setting.DPDAccountNumber;
        currentSetting.TraceableStock = setting.TraceableStock;
        currentSetting.HideInactiveStock = setting.HideInactiveStock;
        currentSetting.DPDRequestOption = setting.DPDRequestOption;
        currentSetting.AutoPrintDespatchDockets = setting.AutoPrintDespatchDockets;
        currentSetting.ProjectCosting = setting.ProjectCosting;
        currentSetting.PrintGS1Ean128 = setting.PrintGS1Ean128;
        currentSetting.GS1CompanyPrefix = setting.GS1CompanyPrefix;
        currentSetting.NextGS1Sequence = setting.NextGS1Sequence;
        currentSetting.WebAccess = setting.WebAccess;
        currentSetting.PalletLocations = setting.PalletLocations;
        currentSetting.TraceDateCheck = setting.TraceDateCheck;
        currentSetting.Locations = setting.Locations;
        currentSetting.UseSageBarcodes = setting.UseSageBarcodes;
        currentSetting.HandHeldCulture = setting.HandHeldCulture;
        currentSetting.HandHeldTimeZone = setting.HandHeldTimeZone;
        currentSetting.HandHeldCultureID = setting.HandHeldCultureID;
        currentSetting.DPDOutputRef = setting.DPDOutputRef;
        currentSetting.MultiProductLocation = setting.MultiProductLocation;
        currentSetting.OverReceiptPO = setting.OverReceiptPO;
        currentSetting.ScanByCodeFirst = setting.ScanByCodeFirst;
        currentSetting.UpdateDespatchIDToInvoice = setting.UpdateDespatchIDToInvoice;
        currentSetting.NextSerialPrefix = setting.NextSerialPrefix;
        currentSetting.NextSerialNumber = setting.NextSerialNumber;
        currentSetting.AutoAllocateWebOrder = setting.AutoAllocateWebOrder;
        currentSetting.DisplayAllItemsOnDespatch = setting.DisplayAllItemsOnDespatch;
        currentSetting.DeliveryNominal = setting.DeliveryNominal;
        currentSetting.DeliveryTaxCode = setting.DeliveryTaxCode;
        currentSetting.DeliveryThreshold = setting.DeliveryThreshold;
        currentSetting.ApplyDeliveryChargeOrders = setting.ApplyDeliveryChargeOrders;
        currentSetting.ApplyDeliveryChargeInvoices = setting.ApplyDeliveryChargeInvoices;
        currentSetting.DeliveryCharge = setting.DeliveryCharge;
      }

      if (insert)
      {
        _dataContext.BSMSetting.Add(currentSetting);
      }

      var result = await _dataContext.SaveChangesAsync();

      // Returns the caller's object, not the tracked row, when a row was written; if every copied
      // value already matched, SaveChangesAsync reports 0 and the result is null even though
      // nothing failed.
      return result > 0 ? setting : null;
    }
  }
}
