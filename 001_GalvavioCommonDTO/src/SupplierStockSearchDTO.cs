/*
 * Holds a stock item's ID, code and name for supplier searches.
 */
using Galvavio.Common.Protocol;

namespace Galvavio.Common.DTO
{
    public class SupplierStockSearchDTO
    {
        public long ItemId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
