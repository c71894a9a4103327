/*
 * Pairs a nullable package quantity with an existing courier label, so an unset quantity can be
 * told apart from zero.
 */
namespace Galvavio.Common.DTO
{
  public class DPDPackageQuantityData
  {
    public decimal? PackageQuantity { get; set; }
    public CourierLabelDTO OldLabel { get; set; }
  }
}
