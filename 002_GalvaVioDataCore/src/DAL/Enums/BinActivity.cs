/*
 * Groups bin movement kinds, numbered explicitly and skipping 4, with a DPD output reference
 * choice.
 */
namespace Galvavio.Data.Core.DAL.Enums
{
    public class BinActivityEnum
    {
        public enum BinActivity
        {
            In = 1,
            MoveOut = 2,
            MoveIn = 3,
            Out = 5
        }
        public enum DPDOutputReference
        {
            CustomerOrder,
            OrderNumber
        }
    }
}
