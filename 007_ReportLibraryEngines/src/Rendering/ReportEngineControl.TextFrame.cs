using System.Drawing;

namespace ReportLibrary.Engines.Rendering
{
    public partial class ReportEngineControl
    {
        /// <summary>Where the field being edited is on the control, in pixels (its top left; empty without one).</summary>
        public Point TextFrame
        {
            get { return m_CurrentField == null ? Point.Empty : CalculatePageBoundsOnScreen(m_CurrentField).Location; }
        }

        /// <summary>A point on the control, in pixels, as a point of the page, in points (1/72 inch).</summary>
        public Point ConvertPixelToPoint(Point a_Pixel)
        {
            float scale = PixelsPerInch / 72f;
            Point origin = PageOrigin;
            return Point.Round(new PointF((a_Pixel.X - origin.X) / scale, (a_Pixel.Y - origin.Y) / scale));
        }
    }
}
