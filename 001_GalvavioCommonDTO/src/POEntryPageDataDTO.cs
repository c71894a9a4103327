/*
 * Holds an item's code and name, an optional expected quantity, a line item ID and the selected PO
 * line for an entry page.
 */
namespace Galvavio.Common.DTO
{
    public class POEntryPageDataDTO
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal? ExpectedQty { get; set; }
        public long LineItemID { get; set; }
        public POLineDTO SelectedLine { get; set; }
    }
}
