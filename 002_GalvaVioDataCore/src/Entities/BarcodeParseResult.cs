/*
 * Pairs a barcode string with a decimal multiplier, as returned by ScanHelper.GetBarcodeFromScan.
 */
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.Entities
{
    public class BarcodeParseResult
    {       

        public string Barcode { get; set; }
        public decimal Multiplier { get; set; }
    }

}
