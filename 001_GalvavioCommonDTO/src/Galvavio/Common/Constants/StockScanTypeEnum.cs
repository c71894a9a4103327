namespace Galvavio.Common.Constants
{
    /// <summary>
    /// How a scanned stock item was identified.
    /// </summary>
    public enum StockScanTypeEnum
    {
        StockCode = 0,
        Barcode = 1,
        GS1 = 2
    }
}
