/*
 * Wraps a single email address string as one list entry.
 */
namespace Galvavio.Common.DTO
{
  public class EmailListDTO
  {
    public string Email { get; set; }
  }
}
