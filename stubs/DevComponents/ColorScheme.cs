// Stand-in for DevComponents.DotNetBar.ColorScheme (commercial, not served): the colours of bars, items and titles a control is set to.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorScheme
    {
        public Color BarBackground { get; set; }
        public Color BarBackground2 { get; set; }
        public Color BarCaptionInactive { get; set; }
        public Color ItemBackground { get; set; }
        public Color ItemBackground2 { get; set; }
        public Color ItemPressedBackground { get; set; }
        public Color ItemPressedBackground2 { get; set; }
        public Color TitleGradient { get; set; }
        public Color TitleGradient2 { get; set; }
        public Color TitleText { get; set; }
        public Color TitleTextInactive { get; set; }
    }
}
