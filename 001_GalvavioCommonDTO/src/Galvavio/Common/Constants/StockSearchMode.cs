namespace Galvavio.Common.Constants
{
    /// <summary>
    /// Whether to search the specified stock code or search by description as indicated
    /// </summary>
    public enum StockSearchMode
    {
        /// <summary>
        /// Ordinal 0 is the default, so an unset mode searches by stock code.
        /// </summary>
        StockCode,
        Description
    }
}
