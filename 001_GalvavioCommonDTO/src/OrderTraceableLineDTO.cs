/*
 * Holds one traceable quantity on an order line, keyed by order, line item, item number and stock
 * IDs, with its lot number, serial number and expiry date. BSMTraceableItemID and ExpiryDate may
 * be null.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class OrderTraceableLineDTO
  {
    public long OrderID { get; set; }
    public long LineItemID { get; set; }
    public long ItemNumber { get; set; }
    public long StockID { get; set; }
    public long? BSMTraceableItemID { get; set; }
    public decimal Quantity { get; set; }
    public string LotNumber { get; set; }
    public string SerialNumber { get; set; }
    public DateTime? ExpiryDate { get; set; }
  }
}
