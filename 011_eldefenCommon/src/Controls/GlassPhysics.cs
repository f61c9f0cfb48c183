using System.ComponentModel;
using System.Drawing;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Header and footer bands drawn over a glass face (GlassPanel, GlassButton): a band of
    /// HeaderHeight pixels in HeaderColor at the top and of FooterHeight in FooterColor at the
    /// bottom; an empty colour or a zero height draws no band.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GlassPhysics
    {
        public Color HeaderColor { get; set; }
        public float HeaderHeight { get; set; }
        public Color FooterColor { get; set; }
        public float FooterHeight { get; set; }

        public void DrawBands(Graphics g, Rectangle rect)
        {
            if (!this.HeaderColor.IsEmpty && this.HeaderHeight > 0)
            {
                using (SolidBrush brush = new SolidBrush(this.HeaderColor))
                    g.FillRectangle(brush, rect.X, rect.Y, rect.Width, this.HeaderHeight);
            }
            if (!this.FooterColor.IsEmpty && this.FooterHeight > 0)
            {
                using (SolidBrush brush = new SolidBrush(this.FooterColor))
                    g.FillRectangle(brush, rect.X, rect.Bottom - this.FooterHeight, rect.Width, this.FooterHeight);
            }
        }
    }
}
