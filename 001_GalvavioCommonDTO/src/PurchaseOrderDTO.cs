/*
 * Summarises a purchase order header: its IDs, number and date, the supplier account and name, an
 * optional project and an optional item count. ProjectID and NoOfItems are nullable, so null means
 * not set rather than zero.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class PurchaseOrderDTO
    {
        public long POPOrderID { get; set; }
        public Nullable<long> ProjectID { get; set; }
        public int OrderNumber { get; set; }
        public DateTime OrderDate { get; set; }
        public long SupplierID { get; set; }
        public string AccountRef { get; set; }
        public string SupplierName { get; set; }
        public Nullable<int> NoOfItems { get; set; }
    }
}
