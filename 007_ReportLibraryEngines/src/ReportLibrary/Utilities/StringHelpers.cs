/*
 * Parses text leniently in the invariant culture, trimming null-safely and returning the caller's
 * default instead of throwing. SizeParse builds on IntParse.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// Lenient string parsing and comparison helpers.
    /// </summary>
    public static class StringHelpers
    {
        public static int IntParse(string a_strValue, int a_Default)
        {
            // AllowThousands lets "1,234" parse as 1234.
            if (int.TryParse(a_strValue?.Trim(), NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out int i))
                return i;
            // This fallback lets "12.7" give 12 (truncated toward zero) and "1e3" give 1000; a
            // value outside the int range gives the default.
            if (double.TryParse(a_strValue?.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double d)
                && d >= int.MinValue && d <= int.MaxValue)
                return (int)d;
            return a_Default;
        }

        public static double DblParse(string a_strValue, double a_Default)
        {
            return double.TryParse(a_strValue?.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double d) ? d : a_Default;
        }

        /// <summary>
        /// "w,h", "w h" or the Size.ToString form "{Width=w, Height=h}".
        /// </summary>
        public static Size SizeParse(string a_strValue, Size a_Default)
        {
            if (string.IsNullOrEmpty(a_strValue))
                return a_Default;
            // "{Width=3, Height=4}" becomes "3, 4", which splits into "3" and "4".
            string s = a_strValue.Replace("{", "").Replace("}", "").Replace("Width=", "").Replace("Height=", "");
            string[] parts = s.Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
                return a_Default;
            // int.MinValue marks a failed part, so a real int.MinValue also gives the default.
            int w = IntParse(parts[0], int.MinValue), h = IntParse(parts[1], int.MinValue);
            return (w == int.MinValue || h == int.MinValue) ? a_Default : new Size(w, h);
        }

        public static DateTime DateParse(string a_strValue, DateTime a_Default)
        {
            // A null string fails to parse and gives the default.
            return DateTime.TryParse(a_strValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt) ? dt : a_Default;
        }

        public static bool EqualsIgnoreCase(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static bool EqualsIgnoreCaseTrim(string a, string b)
        {
            // Two nulls count as equal; " a " and "A" match.
            return string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
