/*
 * Pairs a warehouse bin with a pallet for display at one level.
 */
namespace Galvavio.Common.DTO
{
  public class LevelSelectDisplayDTO
  {
    public WarehouseBinDTO Bin { get; set; }
    public WarehousePalletDTO Pallet { get; set; }
  }
}
