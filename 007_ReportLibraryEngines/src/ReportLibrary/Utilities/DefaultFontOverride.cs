using System.Drawing;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// The font and colors that Rtf content sets in place of a field's defaults.
    /// </summary>
    public class DefaultFontOverride
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }
}
