/*
 * Wraps one traceable item as the data passed to a manual lot page.
 */
namespace Galvavio.Common.DTO
{
  public class ManualLotPageData
  {
    #region Proproerties
    public TraceablePageDataDTO TraceableItem { get; set; }
    #endregion
  }
}
