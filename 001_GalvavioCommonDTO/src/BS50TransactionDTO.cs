namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A transaction posted through api/transactions; the same columns as TransactionDTO.
    /// </summary>
    public class BS50TransactionDTO : TransactionDTO
    {
    }
}
