/*
 * Describes one bin inside a rack, keyed by BSMWarehouseRackID, with its level, space and column
 * numbers, column code, scan code and Deleted flag.
 */
namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseBin
    {
        public long ID { get; set; }
        public long BSMWarehouseRackID { get; set; }
        public string BinLocationName { get; set; }
        /// <summary>
        /// BinLevel, BinSpace and BinColumn are non-nullable ints, so an unset position reads as 0.
        /// </summary>
        public int BinLevel { get; set; }
        public int BinSpace { get; set; }
        public int BinColumn { get; set; }
        public string ColumnCode { get; set; }
        public bool Deleted { get; set; }
        public string ScanCode { get; set; }
        public string CompanyID { get; set; }
    }
}
