/*
 * Nests DPD request options and output reference choices; the latter repeats the one in
 * BinActivityEnum.
 */
namespace Galvavio.Data.Core.DAL.Enums
{
    public class CourierEnum
    {
        public enum DPDRequestOption
        {
            Pick,
            Despatch,
            GroupSet
        }
        public enum DPDOutputReference
        {
            CustomerOrder,
            OrderNumber
        }
    }
}
