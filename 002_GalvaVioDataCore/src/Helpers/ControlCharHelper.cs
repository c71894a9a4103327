/*
 * Returns the index of the first character Char.IsControl accepts, or -1 when there is none;
 * AdditionalIDHelper uses it to end the lot.
 */
using System;

namespace Galvavio.Data.Core.Helpers
{
    public static class ControlCharHelper
    {
        public static int FindControlCharIndex(string input)
        {
            for (int i = 0; i < input.Length; ++i)
            {
                if (Char.IsControl(input[i]))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
