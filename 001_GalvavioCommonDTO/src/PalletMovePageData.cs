/*
 * Passes a stock item and a received date to a pallet-move page as public fields.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class PalletMovePageData
    {
        public StockItemDTO stockItem;
        public DateTime receivedDate;
    }
}
