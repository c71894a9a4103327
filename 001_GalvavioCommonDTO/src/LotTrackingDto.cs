/*
 * Pairs a required quantity with a lot number, expiry date and traceable quantity for one stock
 * item. ExpiryDate is not nullable, so it must always be set.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class LotTrackingDto
  {
    public long StockId { get; set; }
    public decimal RequiredQty { get; set; }
    public string Lotnumber { get; set; }
    public DateTime ExpiryDate { get; set; }
    public decimal TraceableQty { get; set; }
  }
}
