using System.Globalization;

namespace ReportLibrary
{
    /// <summary>
    /// Culture-independent formatting for messages and stored text.
    /// </summary>
    public static class CommonFunctions
    {
        public static string FrameworkInvariant(string a_strFormat, params object[] a_Args)
        {
            return string.Format(CultureInfo.InvariantCulture, a_strFormat, a_Args);
        }
    }
}
