using System.Drawing;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Colour settings for output to a grey-scale PDF or printer.
    /// </summary>
    public static class PdfFileSettings
    {
        /// <summary>The grey of the same brightness (ITU-R BT.601 weights), alpha kept.</summary>
        public static Color ConvertColorToGrayscaleColor(Color a_Color)
        {
            int iGray = (int)(a_Color.R * 0.299 + a_Color.G * 0.587 + a_Color.B * 0.114 + 0.5);
            if (iGray > 255) iGray = 255;
            return Color.FromArgb(a_Color.A, iGray, iGray, iGray);
        }
    }
}
