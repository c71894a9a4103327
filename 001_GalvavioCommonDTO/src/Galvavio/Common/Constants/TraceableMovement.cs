/*
 * Movement direction; values start at 1, so default zero matches neither member.
 */
namespace Galvavio.Common.Constants
{
    public enum TraceableMovement
    {
        In = 1,
        Out = 2
    }
}
