/*
 * Carries a stock search mode and supplier reference to a search page.
 */
using Galvavio.Common.Constants;

namespace Galvavio.Common.DTO
{
    public class StockSearchPageData
    {
        public StockSearchMode SearchMode { get; set; }
        public string SuppplierRef { get; set; }
    }
}
