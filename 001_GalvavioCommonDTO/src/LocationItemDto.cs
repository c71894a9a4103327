/*
 * Pairs a stock item's ID and code with its old and new locations.
 */
namespace Galvavio.Common.DTO
{
  public class LocationItemDTO
  {
    public long StockID { get; set; }
    public string StockCode { get; set; }
    public string Description { get; set; }
    public string OldLocation { get; set; }
    public string NewLocation { get; set; }
  }
}
