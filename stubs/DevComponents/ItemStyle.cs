// Stand-in for DevComponents.DotNetBar.ItemStyle (commercial, not served): the look of a PanelEx, read by PanelEx when it paints.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public partial class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public int BackColorGradientAngle { get; set; }
        public eBorderType Border { get; set; }
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public int BorderWidth { get; set; } = 1;
        /// <summary>
        /// CornerDiameter is only held here; DotNetBar's PanelEx rounds its corners with it.
        /// </summary>
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public int GradientAngle { get; set; }
        public ColorEx LineColor { get; } = new ColorEx();
        public int MarginBottom { get; set; }
        public int MarginRight { get; set; }
    }
}
