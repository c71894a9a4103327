/*
 * Carries the transaction type for a new document page.
 */
using Galvavio.Common.Constants;

namespace Galvavio.Common.DTO
{
  public class NewDocPageDTO
  {
    #region Properties
    public BS50TransactionTypes TranType { get; set; }
    #endregion
  }
}
