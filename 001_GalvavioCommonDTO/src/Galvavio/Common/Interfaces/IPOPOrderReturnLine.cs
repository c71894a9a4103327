/*
 * Read-only contract exposing a line's POPOrderReturnID and WarehouseID as long values.
 */
namespace Galvavio.Common.Interfaces
{
    public interface IPOPOrderReturnLine
    {
        long POPOrderReturnID { get; }

        long WarehouseID { get; }
    }
}
