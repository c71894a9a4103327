/*
 * Holds a stock code, name and optional quantity, and exposes the quantity as formatted text.
 */
using Galvavio.Common.Extensions;

namespace Galvavio.Common.DTO
{
    public class TransactionStockItemDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal? Quantity { get; set; }

        public string QuantityStr
        {
            get
            {
                // Formats with the "F" specifier and the place count from GetDecimalPlaces; a null
                // quantity yields an empty string.
                return Quantity != null ? Quantity.Value.ToString("F" + Quantity.Value.GetDecimalPlaces()) : string.Empty;
            }
        }

        public long? BinItemId { get; set; }
    }
}
