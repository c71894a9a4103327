/*
 * Holds one parsed GS1 element: its code, description, value and type. Dispose only suppresses
 * finalization, so the object stays usable after a using block ends.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class GS1Data : IDisposable
  {
    public string Code { get; set; }
    public string Description { get; set; }
    public string Value { get; set; }
    public Constants.GS1TypeEnum GS1Type { get; set; }

    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }
}
