namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A lot, serial or expiry line against a sales order line being despatched.
    /// </summary>
    public class SalesOrderDespatchTraceableLineDTO : OrderTraceableLineDTO
    {
    }
}
