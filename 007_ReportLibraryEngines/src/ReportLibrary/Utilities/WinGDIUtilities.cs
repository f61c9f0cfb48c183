using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace ReportLibrary.Engines.Reporting.WinGDI
{
    /// <summary>
    /// Conversions between GDI values (colors, hatch styles, font styles) and the objects
    /// (strings) that script members hold.
    /// </summary>
    public static class WinGDIUtilities
    {
        /// <summary>
        /// A Color, a color name ("Red", "ControlText"), "#RRGGBB"/"#AARRGGBB", "r,g,b" or an
        /// ARGB integer; Color.Empty when not a color.
        /// </summary>
        public static Color ConvertObjectToColor(object a_Object)
        {
            if (a_Object is Color)
                return (Color)a_Object;
            if (a_Object is int)
                return Color.FromArgb((int)a_Object);
            string s = a_Object?.ToString().Trim();
            if (string.IsNullOrEmpty(s))
                return Color.Empty;
            if (s[0] == '#' && int.TryParse(s.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int hex))
                return s.Length <= 7 ? Color.FromArgb(255, Color.FromArgb(hex)) : Color.FromArgb(hex);
            string[] parts = s.Split(',');
            if (parts.Length == 3 || parts.Length == 4)
            {
                int[] v = new int[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                    if (!int.TryParse(parts[i].Trim(), out v[i]) || v[i] < 0 || v[i] > 255)
                        return Color.Empty;
                return parts.Length == 3 ? Color.FromArgb(v[0], v[1], v[2]) : Color.FromArgb(v[0], v[1], v[2], v[3]);
            }
            if (int.TryParse(s, out int argb))
                return Color.FromArgb(argb);
            Color named = Color.FromName(s);
            return named.IsKnownColor ? named : Color.Empty;
        }

        /// <summary>
        /// Printers have no system palette: a system color prints as its current RGB value.
        /// </summary>
        public static Color SystemColorToPrinterColor(Color a_Color)
        {
            return Color.FromArgb(a_Color.ToArgb());
        }

        public static object ConvertColorToObject(Color a_Color)
        {
            if (a_Color.IsNamedColor)
                return a_Color.Name;
            return a_Color.A == 255 ? string.Format("{0},{1},{2}", a_Color.R, a_Color.G, a_Color.B)
                                    : string.Format("{0},{1},{2},{3}", a_Color.A, a_Color.R, a_Color.G, a_Color.B);
        }

        public static HatchStyle ConvertObjectToHatchStyle(object a_Object)
        {
            if (a_Object is HatchStyle)
                return (HatchStyle)a_Object;
            if (a_Object is int)
                return (HatchStyle)(int)a_Object;
            return (HatchStyle)Enum.Parse(typeof(HatchStyle), a_Object.ToString().Trim(), true);
        }

        public static object ConvertHatchStyleToObject(HatchStyle a_Style)
        {
            return a_Style.ToString();
        }

        /// <summary>
        /// A FontStyle or its names ("Bold, Italic"); the default when not one.
        /// </summary>
        public static FontStyle ConvertObjectToMFontStyle(object a_Object, FontStyle a_Default)
        {
            if (a_Object is FontStyle)
                return (FontStyle)a_Object;
            if (a_Object is int)
                return (FontStyle)(int)a_Object;
            try
            {
                return (FontStyle)Enum.Parse(typeof(FontStyle), a_Object.ToString().Replace('|', ','), true);
            }
            catch (ArgumentException)
            {
                return a_Default;
            }
        }

        public static object ConvertMFontStyleToObject(FontStyle a_Style)
        {
            return a_Style.ToString();
        }
    }
}
