/*
 * Describes one goods-holding line tied to a POP order-return line, an item, a warehouse and a
 * bin. It holds the quantities ordered, received and remaining, plus Confirmed, Processed and
 * Deleted flags. Only TransactionID is nullable, so every other ID and date defaults to zero or
 * DateTime.MinValue when unset.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class GoodsHoldingLineDTO
  {
    public long ID { get; set; }
    public long POPOrderReturnID { get; set; }
    public long POPOrderReturnLineID { get; set; }
    public long ItemID { get; set; }
    public string ItemCode { get; set; }
    public string ItemDescription { get; set; }
    public string GRNReference { get; set; }
    public DateTime GRNDate { get; set; }
    public decimal QuantityOrdered { get; set; }
    public decimal QuantityReceived { get; set; }
    /// <summary>
    /// This is stored on its own; nothing here keeps it equal to QuantityOrdered minus
    /// QuantityReceived.
    /// </summary>
    public decimal QuantityRemaining { get; set; }
    public string BatchReference { get; set; }
    public long BinItemID { get; set; }
    public decimal Receipt { get; set; }
    public bool Confirmed { get; set; }
    public bool Processed { get; set; }
    public bool Deleted { get; set; }
    public DateTime CreatedDate { get; set; }
    public long WarehouseID { get; set; }
    public long WarehouseItemID { get; set; }
    public long? TransactionID { get; set; }
  }
}
