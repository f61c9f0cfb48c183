using System;
using System.Drawing;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class FontCommand
    {
        private static ThreadSafeList<Type> sm_AllowedSubCommandTypes;

        /// <summary>
        /// Scale of each point size (the index) against the 12 point reference font, 0 to 96 points.
        /// </summary>
        private static readonly double[] PointSizeRatios = CreateRatios();

        private static double[] CreateRatios()
        {
            double[] ratios = new double[97];
            for (int i = 0; i < ratios.Length; i++)
                ratios[i] = i / 12.0;
            return ratios;
        }

        /// <summary>
        /// The style this command sets, or the given one when it sets none.
        /// </summary>
        private FontStyle FontStyleMatcher(FontStyle a_Default)
        {
            return fontStyle ?? a_Default;
        }

        /// <summary>
        /// The width (X) and height (Y) the text takes in the font.
        /// </summary>
        private static PointF GetActualStringSize(Font a_Font, string a_strText, PointF a_Origin)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                SizeF size = g.MeasureString(a_strText, a_Font, a_Origin, StringFormat.GenericTypographic);
                return new PointF(size.Width, size.Height);
            }
        }

        /// <summary>
        /// The installed family of that name, or null.
        /// </summary>
        private static FontFamily ValidateFont(string a_strFontName, bool a_bAllowGeneric)
        {
            if (string.IsNullOrEmpty(a_strFontName))
                return a_bAllowGeneric ? FontFamily.GenericSansSerif : null;
            try
            {
                return new FontFamily(a_strFontName);
            }
            catch (ArgumentException)
            {
                return a_bAllowGeneric ? FontFamily.GenericSansSerif : null;
            }
        }

        /// <summary>
        /// Makes this font known to the engine by its name.
        /// </summary>
        private void CacheCommandFontLink()
        {
            ParentReportEngine?.SetFont(this, false);
        }
    }
}
