/*
 * A value type that pairs an order ID with an allocation line ID, so each assignment makes an
 * independent copy.
 */
namespace Galvavio.Common.DTO
{
  public struct OrderAllocationIdPair
  {
    public long SOPOrderID { get; set; }
    public long SOPAllocationLineID { get; set; }
  }
}
