/*
 * Converts loosely typed script values to numbers, flags and dates, and orders two values. The
 * ConvertTo methods catch their errors: on failure they set ar_bOK to false and return 0, false or
 * DateTime.MinValue. On success they leave ar_bOK as it was, so a caller can run several
 * conversions and check one flag at the end.
 */
using System;
using System.Globalization;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// Conversions of script and variable values: numbers, flags and dates from whatever a
    /// script hands over (boxed numbers, text, flags), and an ordering of two values.
    /// </summary>
    public static class DataConversionTools
    {
        public static bool IsKnownNumericType(object a_Value)
        {
            return a_Value is byte || a_Value is sbyte || a_Value is short || a_Value is ushort
                || a_Value is int || a_Value is uint || a_Value is long || a_Value is ulong
                || a_Value is float || a_Value is double || a_Value is decimal;
        }

        public static decimal ConvertToDecimal(object a_Value)
        {
            return Convert.ToDecimal(a_Value, CultureInfo.InvariantCulture);
        }

        public static long ConvertToLong(object a_Value, string a_strErrorPrefix, ref bool ar_bOK)
        {
            // Going through double lets text like "3.7" convert; the result is rounded, so 3.7
            // gives 4 and 2.5 gives 2 (halves round to even).
            try { return Convert.ToInt64(Convert.ToDouble(a_Value, CultureInfo.InvariantCulture)); }
            catch (Exception) { ar_bOK = false; return 0; }
        }

        public static double ConvertToDouble(object a_Value, string a_strErrorPrefix, ref bool ar_bOK)
        {
            try { return Convert.ToDouble(a_Value, CultureInfo.InvariantCulture); }
            catch (Exception) { ar_bOK = false; return 0.0; }
        }

        public static bool ConvertToBool(object a_Value, string a_strErrorPrefix, ref bool ar_bOK)
        {
            try
            {
                if (a_Value is string)
                {
                    double d;
                    // Numeric text counts as a number, so "0" is false and "0.5" is true; other
                    // text goes to Convert.ToBoolean, which takes "true" or "false".
                    if (double.TryParse((string)a_Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        return d != 0.0;
                }
                return Convert.ToBoolean(a_Value, CultureInfo.InvariantCulture);
            }
            catch (Exception) { ar_bOK = false; return false; }
        }

        public static DateTime ConvertToDateTime(object a_Value, string a_strErrorPrefix, ref bool ar_bOK)
        {
            // Dates are read in the current culture, unlike the invariant culture of the other
            // conversions, so the order of day and month follows the user's settings.
            try { return Convert.ToDateTime(a_Value, CultureInfo.CurrentCulture); }
            catch (Exception) { ar_bOK = false; return DateTime.MinValue; }
        }

        /// <summary>
        /// Orders two values: numbers by value, dates by time, anything else by its text (ordinal);
        /// null comes first.
        /// </summary>
        public static int CompareObjects(object a_Value1, object a_Value2)
        {
            // Both null gives 0, only the first null gives -1, and only the second null gives 1.
            if (a_Value1 == null || a_Value2 == null)
                return (a_Value1 == null ? 0 : 1) - (a_Value2 == null ? 0 : 1);
            // Compared as decimal, so int 2 and double 2.0 are equal.
            if (IsKnownNumericType(a_Value1) && IsKnownNumericType(a_Value2))
                return ConvertToDecimal(a_Value1).CompareTo(ConvertToDecimal(a_Value2));
            if (a_Value1 is DateTime && a_Value2 is DateTime)
                return ((DateTime)a_Value1).CompareTo((DateTime)a_Value2);
            // Mixed kinds fall back to text: the number 10 and the string "9" compare as "10"
            // before "9".
            return string.CompareOrdinal(Convert.ToString(a_Value1, CultureInfo.InvariantCulture),
                Convert.ToString(a_Value2, CultureInfo.InvariantCulture));
        }
    }
}

namespace ReportLibrary.Engines
{
    /// <summary>A script function was called with values it does not work on.</summary>
    public class FunctionInvalidException : Exception
    {
        public FunctionInvalidException(string a_strMessage) : base(a_strMessage)
        {
        }
    }
}
