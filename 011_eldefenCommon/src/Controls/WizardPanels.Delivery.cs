/*
 * Maps the property names another window's designer writes onto existing colour and shape
 * properties of GlassPanel, HeaderPanel and ShadowLine; the aliases store nothing of their own.
 * Several aliases share one target, so the last one set wins for all of them.
 */
using System.Drawing;

namespace eldefen.Common.Controls
{
    // The names the delivery wizard's window (021's MainForm designer) gives these controls' colours and shape,
    // joined to the controls' own.
    public partial class GlassPanel
    {
        public Color GradientTop { get { return FillColor; } set { FillColor = value; } }
        public Color GradientBottom { get { return FillGradientColor; } set { FillGradientColor = value; } }
        /// <summary>
        /// Top and bottom both map to OuterBorderColor, and left and right to InnerBorderColor, so
        /// each pair always reads the same value.
        /// </summary>
        public Color GradientTopBorderColor { get { return OuterBorderColor; } set { OuterBorderColor = value; } }
        public Color GradientBottomBorderColor { get { return OuterBorderColor; } set { OuterBorderColor = value; } }
        public Color LeftBorderColor { get { return InnerBorderColor; } set { InnerBorderColor = value; } }
        public Color RightBorderColor { get { return InnerBorderColor; } set { InnerBorderColor = value; } }
    }

    public partial class HeaderPanel
    {
        public Color Body { get { return BackColor; } set { BackColor = value; } }
        public Color Border { get { return HeaderOuterBorderColor; } set { HeaderOuterBorderColor = value; } }
        public Color Header { get { return HeaderBackColor; } set { HeaderBackColor = value; } }
        public Color Highlight { get { return HeaderInnerBorderColor; } set { HeaderInnerBorderColor = value; } }
        /// <summary>
        /// Radius reads and writes CornerFactor unchanged.
        /// </summary>
        public int Radius { get { return CornerFactor; } set { CornerFactor = value; } }
    }

    public partial class ShadowLine
    {
        /// <summary>The line's direction in radians: a vertical angle (pi/2, 3pi/2) makes it horizontal-running.</summary>
        public float Angle
        {
            // Returns 3pi/2 for horizontal and 0 for vertical; both values round-trip through the
            // setter.
            get { return Orientation == ORIENTATION.Horizontal ? 4.712389F : 0F; }
            // Angles within 30 degrees of vertical, where the cosine's magnitude is below 0.5,
            // give Horizontal. For example, 1.2 rad (cos 0.36) gives Horizontal and 1.0 rad (cos
            // 0.54) gives Vertical.
            set { Orientation = System.Math.Abs(System.Math.Cos(value)) < 0.5 ? ORIENTATION.Horizontal : ORIENTATION.Vertical; }
        }
        /// <summary>
        /// All three border names set the single ShadowColor, so they always read alike.
        /// </summary>
        public Color TopBorderColor { get { return ShadowColor; } set { ShadowColor = value; } }
        public Color BottomBorderColor { get { return ShadowColor; } set { ShadowColor = value; } }
        public Color RightBorderColor { get { return ShadowColor; } set { ShadowColor = value; } }
    }
}
