/*
 * Holds a warehouse-to-warehouse transfer: source and destination warehouse IDs and names, the
 * transfer date and a reference.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class TransferWarehousePageData
    {
        public long WarehouseFromID { get; set; }
        public string WarehouseFromName { get; set; }
        public long WarehouseToID { get; set; }
        public string WarehouseToName { get; set; }
        public DateTime TransferDate { get; set; }
        public string Reference { get; set; }
    }
}
