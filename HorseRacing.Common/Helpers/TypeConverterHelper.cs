/*
 * Extension methods turn loosely typed values into dates, strings and numbers, returning the
 * type's default instead of throwing when text doesn't parse. Each text-based converter goes
 * through ConvertToString, so surrounding whitespace is trimmed first and a null value throws
 * NullReferenceException from ToString.
 */
using System;
using System.Linq;

namespace HorseRacing.Common.Helpers
{
    public static class TypeConverterHelper
    {
        public const string EuFormat = "dd/MM/yyyy";
        public static DateTime ConvertToDateTime(this object value)
        {
            // Only a boxed DateTime passes through; any other object, including date text, gives
            // DateTime.MinValue.
            return value is DateTime ? (DateTime)value : default(DateTime);
        }

        public static DateTime ConvertToEUDateTime(this object value)
        {
            string from = value.ConvertToString();
            DateTime to = new DateTime();
            // The result flag is ignored: on failure the out value is DateTime.MinValue. The
            // format is exact, so a one-digit day or month without a leading zero fails.
            DateTime.TryParseExact(from, EuFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out to);
            return to;
        }

        public static string ConvertToString(this object value)
        {
            return value.ToString().Trim();
        }

        public static int ConvertToInt(this object value)
        {
            string from = value.ConvertToString();
            int to = 0;
            // Uses the current culture and integer style, so "12.5" or an out-of-range value
            // yields 0.
            int.TryParse(from, out to);
            return to;
        }

        public static long ConvertToLong(this object value)
        {
            string from = value.ConvertToString();
            long to = 0;
            long.TryParse(from, out to);
            return to;            
        }

        public static double ConvertToDouble(this object value)
        {
            string from = value.ConvertToString();
            double to = 0;
            // The invariant culture reads '.' as the decimal separator whatever the machine's
            // settings.
            double.TryParse(from, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out to);
            return to;
        }

        /// <summary>
        /// Parses a number that uses '.' or ',' as decimal separator.
        /// </summary>
        private static double QuickDoubleParse(string input)
        {
            double result = 0;

            int pos = 0;
            int length = input.Length;

            // Empty text, or a lone minus sign below, yields NaN rather than zero.
            if (length == 0)
            {
                return Double.NaN;
            }

            char c = input[0];

            double sign = 1;
            if (c == '-')
            {
                ++pos;
                sign = -1;

                if (pos >= length)
                {
                    return Double.NaN;
                }
            }

            // Integer digits accumulate until the end of the text, which returns the whole number,
            // or until the first non-digit.
            while (true)
            {
                if (pos >= length)
                {
                    return result * sign;
                }

                c = input[pos++];

                if (c >= '0' && c <= '9')
                {
                    result = result * 10 + (c - '0');
                }
                else
                {
                    break;
                }
            }

            // That character must be a separator: "12x" gives NaN, while "12." returns 12.
            if (c != '.' && c != ',')
            {
                return Double.NaN;
            }

            // Each fraction digit is weighted by the next power of ten: "3,25" adds 0.2 then 0.05
            // to 3; any later non-digit gives NaN.
            double divide = 0.1;
            while (pos < length)
            {
                c = input[pos++];

                if (c < '0' || c > '9')
                {
                    return Double.NaN;
                }

                result += (c - '0') * divide;
                divide *= 0.1;
            }

            return result * sign;
        }


    }
}
