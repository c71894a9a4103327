/*
 * Wraps a DateTime as nullable, null when outside DateTime's own range.
 */
using System;
namespace Galvavio.Common
{
    public static class DateTimeExtensions
    {
        public static DateTime? DbSafeValue(this DateTime dt)
        {
            return dt >= DateTime.MinValue && dt <= DateTime.MaxValue ? dt : (DateTime?)null;
        }

    }
}
