/*
 * Pairs an internal area's numeric ID with its name.
 */
namespace Galvavio.Common.DTO
{
  public class InternalAreaDTO
  {
    public long InternalAreaID { get; set; }
    public string InternalAreaName { get; set; }
  }
}
