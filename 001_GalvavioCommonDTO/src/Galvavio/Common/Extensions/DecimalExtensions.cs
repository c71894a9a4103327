using System;

namespace Galvavio.Common.Extensions
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Digits after the decimal point that carry a value: trailing zeros do not count, so
        /// 1.50m gives 1, 2.000m gives 0 and 0.125m gives 3.
        /// </summary>
        public static int GetDecimalPlaces(this decimal value)
        {
            int places = (decimal.GetBits(value)[3] >> 16) & 0xFF;
            while (places > 0 && value == Math.Round(value, places - 1))
            {
                places--;
            }
            return places;
        }
    }
}
