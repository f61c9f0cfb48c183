// Stand-in for DevComponents.DotNetBar.PanelEx (commercial, not served): a Panel that paints its Style (gradient back colour and border) with System.Drawing.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class PanelEx : Panel, ISupportInitialize
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            ItemStyle Style = CurrentStyle;
            Color c1 = Style.BackColor1.Color.IsEmpty ? BackColor : Style.BackColor1.Color;
            Color c2 = Style.BackColor2.Color.IsEmpty ? c1 : Style.BackColor2.Color;
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;
            using (var brush = new LinearGradientBrush(ClientRectangle, c1, c2, Style.BackColorGradientAngle))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            // Every border type but None is drawn as plain straight lines with square corners, and
            // CornerType and CornerDiameter go unread, unlike DotNetBar's PanelEx, which draws
            // etched, raised and rounded borders.
            if (Style.Border != eBorderType.None && !Style.BorderColor.Color.IsEmpty)
            {
                using (var pen = new Pen(Style.BorderColor.Color, Style.BorderWidth))
                {
                    Rectangle r = ClientRectangle;
                    r.Width -= 1; r.Height -= 1;
                    if ((Style.BorderSide & eBorderSide.Left) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                    if ((Style.BorderSide & eBorderSide.Right) != 0) e.Graphics.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                    if ((Style.BorderSide & eBorderSide.Top) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                    if ((Style.BorderSide & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }
        }
    }
}
