/*
 * Lists lock kinds; Sales_Order, the only one, is numbered 1.
 */
namespace Galvavio.Data.Core.DAL.Enums
{
    public class LockTypeEnum
    {
        public enum LockTypes {
            Sales_Order = 1
        }

    }
}
