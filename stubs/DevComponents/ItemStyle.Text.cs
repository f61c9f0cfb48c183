// Stand-in for DevComponents.DotNetBar.ItemStyle (commercial, not served): the text colour, font and wrapping of a style.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public partial class ItemStyle
    {
        public ColorEx ForeColor { get; } = new ColorEx();
        public Font Font { get; set; }
        public bool WordWrap { get; set; }
    }
}
