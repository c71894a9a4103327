/*
 * Unit of measure kinds; Base is zero, so it is the default value.
 */
namespace Galvavio.Common.Constants
{
    public enum UnitOfMeasureTypeEnum
    {
        Base = 0,
        Stock = 1,
        Additional = 2
    }
}
