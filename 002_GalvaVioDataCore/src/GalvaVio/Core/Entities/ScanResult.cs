/*
 * Carries one scan's source, data, input type and a flag asking for GS1 barcode checking.
 */
using Galvavio.Common.Constants;

namespace GalvaVio.Core.Entities
{
    public class ScanResult
    {
        public string Source { get; set; }
        public string Data { get; set; }
        public ScanInputType InputType { get; set; }
        public bool CheckForGS1Barcode { get; set; }
    }
}
