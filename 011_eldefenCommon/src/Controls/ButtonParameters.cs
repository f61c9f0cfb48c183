/*
 * Holds the shape and five colours that GlassDraw.DrawButton paints with; the constructor sets
 * only Shape, so each colour stays Color.Empty until a caller assigns it.
 */
using System.Drawing;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// The colours and shape GlassDraw.DrawButton paints with.
    /// </summary>
    public class ButtonParameters
    {
        public ButtonParameters()
        {
            this.Shape = GlassDraw.ButtonShape.RoundRectangle;
        }

        public GlassDraw.ButtonShape Shape { get; set; }
        public Color BackgroundColor { get; set; }
        public Color ShineColor { get; set; }
        public Color GlowColor { get; set; }
        public Color OuterOutlineColor { get; set; }
        public Color InnerOutlineColor { get; set; }
    }
}
