/*
 * Holds an order number and date with its outstanding quantity, which is null when unset.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class OnOrderDTO
  {
    public int OrderNumber { get; set; }

    public DateTime OrderDate { get; set; }

    public double? OutstandingQty { get; set; }
  }
}
