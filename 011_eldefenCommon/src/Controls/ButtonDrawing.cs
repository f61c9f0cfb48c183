using System.Drawing;
using System.Drawing.Drawing2D;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Outlines of the panel frame shapes used by HeaderPanel.
    /// </summary>
    public static class ButtonDrawing
    {
        /// <summary>
        /// Adds the outline of eShape in rect to gp. Corners are cut by nCornerFactor pixels
        /// (0 gives square corners); Rectangle, Square and StraightEdges are always square,
        /// RoundTop/RoundRectTop round only the top corners, RoundBottom only the bottom ones,
        /// Elliptic is the ellipse inside rect.
        /// </summary>
        public static void AddRect(GraphicsPath gp, int nCornerFactor, GlassDraw.ButtonShape eShape, Rectangle rect)
        {
            bool top = true, bottom = true;

            switch (eShape)
            {
                case GlassDraw.ButtonShape.Rectangle:
                case GlassDraw.ButtonShape.Square:
                case GlassDraw.ButtonShape.StraightEdges:
                    nCornerFactor = 0;
                    break;
                case GlassDraw.ButtonShape.RoundTop:
                case GlassDraw.ButtonShape.RoundRectTop:
                    bottom = false;
                    break;
                case GlassDraw.ButtonShape.RoundBottom:
                    top = false;
                    break;
                case GlassDraw.ButtonShape.Elliptic:
                    gp.AddEllipse(rect);
                    return;
            }

            int d = nCornerFactor;
            if (d <= 0 || d * 2 > rect.Width || d * 2 > rect.Height)
            {
                gp.AddRectangle(rect);
                return;
            }

            // Corners are cut with 45 degree lines, as GlassDraw cuts RoundTop and RoundBottom.
            gp.StartFigure();
            if (top)
            {
                gp.AddLine(rect.X, rect.Y + d, rect.X + d, rect.Y);
                gp.AddLine(rect.Right - d, rect.Y, rect.Right, rect.Y + d);
            }
            else
            {
                gp.AddLine(rect.X, rect.Y, rect.Right, rect.Y);
            }
            if (bottom)
            {
                gp.AddLine(rect.Right, rect.Bottom - d, rect.Right - d, rect.Bottom);
                gp.AddLine(rect.X + d, rect.Bottom, rect.X, rect.Bottom - d);
            }
            else
            {
                gp.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom);
            }
            gp.CloseFigure();
        }

        /// <summary>
        /// Shapes that are not drawn as their outline bend it here: a Trapezoid narrows its top
        /// edge by an eighth of the width on each side. The other shapes keep the outline as is.
        /// </summary>
        public static void AssignTransformForShape(GraphicsPath gp, GlassDraw.ButtonShape eShape, Rectangle rect)
        {
            if (eShape != GlassDraw.ButtonShape.Trapezoid || gp.PointCount == 0)
                return;

            float inset = rect.Width / 8f;
            gp.Warp(new PointF[]
                {
                    new PointF(rect.X + inset, rect.Y),
                    new PointF(rect.Right - inset, rect.Y),
                    new PointF(rect.X, rect.Bottom),
                    new PointF(rect.Right, rect.Bottom)
                },
                new RectangleF(rect.X, rect.Y, rect.Width, rect.Height));
        }
    }
}
