/*
 * Groups a batch reference, a reference, one despatch order and its list of sales orders so they
 * can be passed around as one unit.
 */
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
  public class DPDIntegrationData
  {
    public string BatchReference { get; set; }
    public string Reference { get; set; }
    public SODespatchDTO DespatchOrder { get; set; }
    public List<SalesOrderDTO> Orders { get; set; }
  }
}
