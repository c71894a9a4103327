/*
 * Pairs a unit's numeric ID with its name.
 */
namespace Galvavio.Common.DTO
{
    public class UnitDTO
    {
        public long UnitId { get; set; }
        public string Name { get; set; }
    }
}
