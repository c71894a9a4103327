/*
 * Bundles the quantity required, a batch reference, and the order-return line and stock item IDs
 * with the traceable lines chosen against them for one page.
 */
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
  public class DespatchTraceablePageDataDTO
  {
    public decimal QtyRequired { get; set; }

    public string BatchReference { get; set; }
    public long SOPOrderReturnLineID { get; set; }
    public long StockItemID { get; set; }

    public List<SalesOrderDespatchTraceableLineDTO> traceableLines { get; set; }
  }
}
