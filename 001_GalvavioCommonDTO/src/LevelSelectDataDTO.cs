/*
 * Bundles a pallet, a bin, a column code and a select-mode flag for one level selection.
 */
namespace Galvavio.Common.DTO
{
  public class LevelSelectDataDTO
  {
    public WarehousePalletDTO Pallet { get; set; }
    public WarehouseBinDTO Bin { get; set; }
    public string ColumnCode { get; set; }
    public bool SelectMode { get; set; }
  }
}
