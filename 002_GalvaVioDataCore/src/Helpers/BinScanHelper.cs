/*
 * Asks a new StockBLL whether the search text is a bin code and returns its answer; the text stays
 * unchanged.
 */
using Galvavio.Data.Core.BLL;

namespace Galvavio.Data.Core.Helpers
{
    public class BinScanHelper
    {
        public static bool BinScanCheck(ref string searchText)
        {
            if (new StockBLL().IsBinCode(searchText))
            {
                return true;                
            }
            return false;
        }
    }
}
