/*
 * Passes a stock item and a received date to a pallet-out page as public fields.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class PalletOutPageData
    {
        public StockItemDTO stockItem;
        public DateTime receivedDate;
    }
}
