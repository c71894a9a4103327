/*
 * Wraps one traceable item with flags saying whether lot and serial numbers are tracked.
 */
namespace Galvavio.Common.DTO
{
    public class TraceableItemPageDataDTO
    {
        public TraceableItemDTO Traceable { get; set; }

        public bool LotTracked { get; set; }

        public bool SerialTracked { get; set; }      
    }
}
