/*
 * Holds the document number and customer account name of one despatch.
 */
namespace Galvavio.Common.DTO
{
  public class DespatchDTO
  {
    public int DocumentNo { get; set; }
    public string CustomerAccountName { get; set; }
  }
}
