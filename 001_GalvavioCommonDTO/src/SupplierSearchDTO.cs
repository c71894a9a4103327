/*
 * Pairs a supplier account ID with its account name.
 */
using Galvavio.Common.Protocol;

namespace Galvavio.Common.DTO
{
    public class SupplierSearchDTO
    {
        public long PlSupplierAccountId { get; set; }
        public string SupplierAccountName { get; set; }
    }
}
