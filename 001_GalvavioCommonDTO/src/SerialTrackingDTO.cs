/*
 * Carries the quantity required for serial tracking of one stock item on one line item.
 */
namespace Galvavio.Common.DTO
{
    public class SerialTrackingDTO
    {
        public decimal QtyRequired { get; set; }
        public long StockItemID { get; set; }
        public long LineItemID { get; set; }
    }
}
