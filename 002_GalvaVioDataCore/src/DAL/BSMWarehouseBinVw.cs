/*
 * Carries the same bin fields as BSMWarehouseBin except CompanyID, as plain get/set properties
 * with no logic.
 */
namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseBinVw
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
