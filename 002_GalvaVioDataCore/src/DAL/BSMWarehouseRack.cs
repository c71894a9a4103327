/*
 * Describes one rack in a warehouse, keyed by BSMWarehouseID, with its code and its counts of
 * levels, spaces and columns.
 */
namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseRack
    {
        public long ID { get; set; }
        public long BSMWarehouseID { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Levels, Spaces and Columns are plain ints with no range check; nothing here ties them to
        /// the bin positions on BSMWarehouseBin.
        /// </summary>
        public int Levels { get; set; }
        public int Spaces { get; set; }
        public int Columns { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
