using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public partial class LegacyOption
    {
        public bool IsString
        {
            get { return m_OptionDataType == OptionDataTypes.Text; }
        }

        public bool IsNull
        {
            get { return m_OptionDataType == OptionDataTypes.Null; }
        }

        /// <summary>
        /// Reads the option name at the front of the content ("FG=", "HIDDEN"), upper-cased,
        /// and removes it with its '='; null when no option is left.
        /// </summary>
        private static string GetLeadOption(ref string ar_strContent)
        {
            Match m = Regex.Match(ar_strContent, @"^\s*([A-Za-z][A-Za-z0-9]*)\s*=?");
            if (!m.Success)
                return null;
            ar_strContent = ar_strContent.Substring(m.Length);
            return m.Groups[1].Value.ToUpperInvariant();
        }

        /// <summary>
        /// Reads the next whitespace-delimited value (a field name or number) into Value.
        /// </summary>
        protected bool ParseValue(ref string ar_strContent, bool a_bAllowEmpty)
        {
            Match m = Regex.Match(ar_strContent, @"^\s*([^\s]*)");
            if (m.Groups[1].Length == 0 && !a_bAllowEmpty)
                return false;
            m_Value = m.Groups[1].Value;
            ar_strContent = ar_strContent.Substring(m.Length);
            return true;
        }

        /// <summary>
        /// The option's value in its data type: a number for Number, a Color for Color (name or
        /// "r,g,b"), the text otherwise.
        /// </summary>
        private static object ValueHelper(Options a_Option, OptionDataTypes a_DataType, string a_strValue)
        {
            switch (a_DataType)
            {
                case OptionDataTypes.Number:
                    return double.Parse(a_strValue, CultureInfo.InvariantCulture);
                case OptionDataTypes.Color:
                    string[] rgb = a_strValue.Split(',');
                    if (rgb.Length == 3)
                        return Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
                    return Color.FromName(a_strValue.Trim());
                default:
                    return a_strValue;
            }
        }
    }
}
