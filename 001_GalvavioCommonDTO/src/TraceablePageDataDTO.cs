/*
 * Gives a traceable-item page the stock item, a sales pick line and a PO line, the traceable item
 * list, the required quantity, the movement type and the selected traceable item.
 * ObservableCollection raises change notifications, so a bound list sees items being added or
 * removed.
 */
using System.Collections.ObjectModel;

namespace Galvavio.Common.DTO
{
    public class TraceablePageDataDTO
    {
        public StockItemDTO StockItem { get; set; }
        public SOPickLineItemDTO SOPickLine { get; set; }
        public POLineDTO POLine { get; set; }
        public ObservableCollection<TraceableItemDTO> TraceableList { get; set; }
        public decimal QuantityRequired { get; set; }
        public Constants.TraceableMovement MovementType { get; set; }
        public TraceableItemDTO SelectedTraceable { get; set; }
    }
}
