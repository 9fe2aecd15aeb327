/*
 * Normalises a numeric string to at most three integer digits and exactly five decimals, splitting
 * on '.' only. Strings that cannot fit fall back to minValue formatted with five decimals.
 */
using System;
using System.Globalization;

namespace Loop.Core.Utilities
{
    public static class NumericalEntryHelpers
    {
        public static string RefactorStringToFitDecimalFormat(string value, decimal? minValue)
        {
            string[] splitString = value.Split('.');

            if (splitString.Length == 2)
            {
                int integerLength = splitString[0].Length;
                int decimalLength = splitString[1].Length;

                string integerPart = splitString[0];
                string decimalPart = splitString[1];

                // An empty integer part, as in ".5", fails this test and falls back. For example,
                // "12.3" becomes "12.30000".
                if (integerLength <= 3 && integerLength > 0 && decimalLength <= 5)
                {
                    decimalPart = decimalPart.PadRight(5, '0');
                    return integerPart + "." + decimalPart;
                }

                // For example, "1234.5" with a minValue of 2 gives "2.00000", and without a
                // minValue it gives "00000", which has no point.
                return minValue.HasValue ? minValue.Value.ToString("F5", CultureInfo.InvariantCulture) : string.Empty.PadRight(5, '0');
            }
            else if (splitString[0].Length <= 3)
            {
                // With no point, up to three characters gain ".00000", so "7" becomes "7.00000"
                // and an empty string becomes ".00000". Input with two or more points also lands
                // here and keeps only the part before the first point: "1.2.3" gives "1.00000".
                var decimalPart = string.Empty.PadRight(5, '0');
                return splitString[0] + "." + decimalPart;
            }
            else
            {
                return minValue.HasValue ? minValue.Value.ToString("F5", CultureInfo.InvariantCulture) : string.Empty.PadRight(5, '0');
            }
        }
    }
}
