using static Galvavio.Global.TransactionTypeEnums;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    /// The transaction types the BLL filters on, as BSMTransaction.TranTypeID values. Declared
    /// here so it wins over the DAL entity of the same name inside the BLL.
    /// </summary>
    public enum TranType : long
    {
        StockTake = TransactionTypes.Stock_Count,
        StockOut = TransactionTypes.Stock_Out,
        Picked = TransactionTypes.Allocate_SO,
        Despatched = TransactionTypes.Despatch_SO
    }
}
