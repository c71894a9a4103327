/*
 * Names one warehouse, with a Deleted flag and a CompanyID string; it has no behaviour.
 */
namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouse
    {
        public long ID { get; set; }
        public string Warehouse { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
