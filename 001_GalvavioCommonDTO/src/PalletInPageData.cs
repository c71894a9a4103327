/*
 * Passes a stock item, a received date and a reference to a pallet-in page as public fields.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class PalletInPageData
    {
        public StockItemDTO stockItem;
        public DateTime receivedDate;
        public String Reference;
    }
}
