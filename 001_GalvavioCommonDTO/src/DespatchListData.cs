/*
 * Pairs a customer with one despatch record for a list entry.
 */
namespace Galvavio.Common.DTO
{
  public class DespatchListData
  {
    public CustomerDTO Customer { get; set; }
    public SODespatchDTO SODespatch { get; set; }
  }
}
