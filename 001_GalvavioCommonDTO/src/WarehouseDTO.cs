/*
 * Holds a warehouse's ID, name and description.
 */
namespace Galvavio.Common.DTO
{
    public class WarehouseDTO
    {
        public long WarehouseID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
