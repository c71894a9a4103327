/*
 * Gives a product enquiry page a stock item and a sequence of OnOrderDTO records named OpenPos.
 */
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
    public class ProductEnquiryPageData
    {
        public StockItemDTO StockItem { get; set; }
        public IEnumerable<OnOrderDTO> OpenPos { get; set; }
    }
}
