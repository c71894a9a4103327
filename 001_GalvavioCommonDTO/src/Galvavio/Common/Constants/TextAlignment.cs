/*
 * Three alignment positions: Start, Center and End.
 */
namespace Galvavio.Common.Constants
{
    public enum TextAlignment
    {
        Start,
        Center,
        End
    }
}
