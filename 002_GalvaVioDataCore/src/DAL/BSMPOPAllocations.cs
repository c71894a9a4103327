/*
 * Carries one allocation row: project and cost code references, a stock code and an optional
 * allocated amount.
 */
namespace Galvavio.Data.Core.DAL
{
    public class BSMPOPAllocations
    {
        public long ID { get; set; }
        public string ProjectReference { get; set; }
        public string CostCodeReference { get; set; }
        public string StockCode { get; set; }
        public double? Allocated { get; set; }

    }
}
