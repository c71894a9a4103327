/*
 * Returns transactions and traceable lines together as two separate lists, with nothing here
 * linking an entry in one list to an entry in the other.
 */
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
  public class DespatchTraceablesDTO
  {
    public List<TransactionDTO> Transactions { get; set; }
    public List<SalesOrderDespatchTraceableLineDTO> Traceables { get; set; }
  }
}
