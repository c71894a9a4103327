/*
 * Pairs an ID with a whole number of parcels.
 */
namespace Galvavio.Common.DTO
{
  public class PackageQuantityDTO
  {
    public long ID { get; set; }
    public int NumberOfParcels { get; set; }
  }
}
