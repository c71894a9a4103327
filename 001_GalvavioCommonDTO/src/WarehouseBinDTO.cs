/*
 * Describes one bin in a warehouse rack, placed by level, space and column, with a location name,
 * column code, scan code and deleted flag.
 */
namespace Galvavio.Common.DTO
{
    public class WarehouseBinDTO
    {
        public long ID { get; set; }
        public long BSMWarehouseRackID { get; set; }
        public string BinLocationName { get; set; }
        public int BinLevel { get; set; }
        public int BinSpace { get; set; }
        public int BinColumn { get; set; }
        public string ColumnCode { get; set; }
        public bool Deleted { get; set; }
        public string ScanCode { get; set; }
    }
}
