/*
 * Pairs a traceable movement type with the selected traceable item for a swipe item page.
 */
namespace Galvavio.Common.DTO
{
    public class TraceableSwipeItemPageDataDTO
    {
        public Constants.TraceableMovement MovementType { get; set; }
        public TraceableItemDTO SelectedTraceable { get; set; }
    }
}
