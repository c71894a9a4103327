using static Galvavio.Global.TransactionTypeEnums;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    /// WebOrder.OrderStatusID values; a draft is a pending web order.
    /// </summary>
    public enum OrderStatusEnum : short
    {
        Draft = WebOrderStatus.Pending,
        New = WebOrderStatus.New
    }
}
