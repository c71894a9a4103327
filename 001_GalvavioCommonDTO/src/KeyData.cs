/*
 * Carries the text of one key press as a string.
 */
namespace Galvavio.Common.DTO
{
  public class KeyData
  {
    public string KeyPressed { get; set; }
  }
}
