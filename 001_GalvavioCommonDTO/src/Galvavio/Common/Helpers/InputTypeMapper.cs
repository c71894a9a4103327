using System;
using System.Linq;
using Galvavio.Common.Constants;

namespace Galvavio.Common.Helpers
{
    /// <summary>
    /// Maps a scanner's label-type text (e.g. DataWedge "LABEL-TYPE-QRCODE", "LABEL-TYPE-EAN128")
    /// to a ScanInputType.
    /// </summary>
    public static class InputTypeMapper
    {
        /// <summary>
        /// Name parts of the two-dimensional symbologies; every other named symbology is linear.
        /// </summary>
        private static readonly string[] TwoDimensionalNames = { "QR", "DATAMATRIX", "PDF417", "MICROPDF", "AZTEC", "MAXICODE", "HANXIN", "DOTCODE", "GRIDMATRIX", "COMPOSITE" };

        /// <summary>
        /// A ScanInputType name gives that member; empty text gives Unknown.
        /// </summary>
        public static ScanInputType GetTypeFromString(string labelType)
        {
            if (string.IsNullOrWhiteSpace(labelType))
            {
                return ScanInputType.Unknown;
            }
            if (Enum.TryParse(labelType.Trim(), true, out ScanInputType inputType) && Enum.IsDefined(typeof(ScanInputType), inputType))
            {
                return inputType;
            }

            string name = new string(labelType.ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray());
            return TwoDimensionalNames.Any(name.Contains) ? ScanInputType.TwoDimensional : ScanInputType.Linear;
        }
    }
}
