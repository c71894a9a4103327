namespace Galvavio.Common.Constants
{
    /// <summary>
    /// Kind of symbology a scan came from. Web API binds it by name, so the names are part of the
    /// HTTP contract.
    /// </summary>
    public enum ScanInputType
    {
        Unknown = 0,
        /// <summary>
        /// One-dimensional codes (EAN, UPC, Code 128, ...).
        /// </summary>
        Linear = 1,
        /// <summary>
        /// Two-dimensional codes (QR, Data Matrix, PDF417, ...).
        /// </summary>
        TwoDimensional = 2
    }
}
