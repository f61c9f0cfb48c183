/*
 * Parses hex color text into a Color. Six digits give an opaque color and eight digits include
 * alpha, and anything else returns false with Color.Empty.
 */
using System.Drawing;
using System.Globalization;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// Hex color text ("#RRGGBB", "#AARRGGBB", with or without '#').
    /// </summary>
    public static class ColorSupport
    {
        public static bool TryParseHexColor(string a_strHex, out Color ar_Color)
        {
            ar_Color = Color.Empty;
            if (string.IsNullOrEmpty(a_strHex))
                return false;
            string s = a_strHex.Trim().TrimStart('#');
            if ((s.Length != 6 && s.Length != 8) || !int.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int argb))
                return false;
            // "#FF0000" parses to 0x00FF0000, whose alpha byte is 0, so alpha is forced to 255;
            // eight digits such as "80FF0000" overflow to a negative int, which FromArgb still
            // reads bit for bit.
            ar_Color = s.Length == 6 ? Color.FromArgb(255, Color.FromArgb(argb)) : Color.FromArgb(argb);
            return true;
        }
    }
}
