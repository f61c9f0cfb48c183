using System;
using System.Drawing;
using System.Windows.Forms;


namespace ReportLibrary.Engines.Rendering.Layout
{
    /// <summary>
    /// Provides context for DPI-aware layout calculations to "fix" absolute pixel issues when the system desktop is
    /// using higher DPI resolutions.
    /// </summary>
    /// <remarks>
    /// This class is provided to help normalize scaling of user controls when the system's DPI or resolution were to
    /// change in a running process.  Rather than expecting controls to use hard coded pixels to draw items on the
    /// user control, the context object can normalize the scaling of the internal layout to the expected relative
    /// resolution.
    /// 
    /// For example:
    /// * The expected DPI for display are within 100 to 144 dpi screens.  Windows user controls will by default be 
    /// configured to use this range of DPI for the display.
    /// * A system changes its DPI to 216, reinitializing the user control that holds a report drawing area.
    /// * The report engine control, having some pixel-based drawing in addition to DPI-based drawing will now scale
    /// at a factor of 216 / 108 to the pixel-based drawing.
    /// * Using this context to calculate the pixel scale for drawing restores a consistent scaling between pixel-based
    /// drawing and the DPI.
    /// 
    /// How this works:
    /// 1. Initialize the context using the current device's graphics resource to calculate its DPI.
    /// 2. This context object will override operations with sizing or placement so that a all calculations
    /// are scaled back to it's expected amount.  
    /// 3. This context can also be used as an extended way to calculate all pixel <-> dpi calculations
    /// if graphical operations are to be performed with the resulting adjustments.
    /// 4. The result of calculations using this context (such as calculated line placement on the device)
    /// can be used to feed a pen or rectangle so that this device context can perform a direct pixel-pixel
    /// rendering with approximately the same visual appearance as the DPI-based calculations.
    /// </remarks>
    public sealed partial class LayoutContext
    {
        private readonly DpiMetrics dpiMetrics;
        private readonly DpiMetrics dpiMetricsScaled;
        private readonly double scale;

        public DpiMetrics Dpi { get { return this.dpiMetrics; } }
        public DpiMetrics DpiScaled { get { return this.dpiMetricsScaled; } }
        public double Scale { get { return this.scale; } }

        /// <summary>
        /// Reads the DPI of the current system; the scaled metrics are computed once here and stay
        /// fixed for this instance.
        /// </summary>
        public LayoutContext(double scale = 1)
        {
            this.dpiMetrics = DpiMetrics.FromCurrentSystem();
            // Every "scaled" conversion uses these metrics, and the "Unscaled" ones use
            // dpiMetrics.
            this.dpiMetricsScaled = this.dpiMetrics.ScaleSize(scale, scale);
            this.scale = scale;
        }

        public LayoutContext(Graphics graphics, double scale = 1)
        {
            this.dpiMetrics = DpiMetrics.FromGraphics(graphics);
            this.dpiMetricsScaled = this.dpiMetrics.ScaleSize(scale, scale);
            this.scale = scale;
        }

        public LayoutContext(DpiMetrics dpiMetrics, double scale = 1)
        {
            this.dpiMetrics = dpiMetrics;
            this.dpiMetricsScaled = this.dpiMetrics.ScaleSize(scale, scale);
            this.scale = scale;
        }

        public RectangleF RectangleInchToPixel(double x, double y, double width, double height)
        {
            return RectangleInchToPixel(
                new RectangleF((float)x, (float)y, (float)width, (float)height)
                );
        }

        /// <summary>
        /// Positions are scaled without rounding, but sizes are rounded up so a fractional pixel
        /// still covers the whole area. At 96 dpi and scale 1, a width of 1.01 in gives 96.96,
        /// which becomes 97.
        /// </summary>
        public RectangleF RectangleInchToPixel(RectangleF rectangle)
        {
            return new RectangleF(
                (float)(rectangle.X * dpiMetricsScaled.X),
                (float)(rectangle.Y * dpiMetricsScaled.Y),
                (float)Math.Ceiling(rectangle.Width * dpiMetricsScaled.X),
                (float)Math.Ceiling(rectangle.Height * dpiMetricsScaled.Y)
                );
        }

        public Rectangle RectangleInchToPixelRounded(double x, double y, double width, double height)
        {
            return RectangleInchToPixelRounded(
                new RectangleF((float)x, (float)y, (float)width, (float)height)
                );
        }

        /// <summary>
        /// X and Y are rounded to the nearest pixel while width and height are rounded up, so the
        /// right and bottom edges can reach one pixel further than rounding both would.
        /// </summary>
        public Rectangle RectangleInchToPixelRounded(RectangleF rectangle)
        {
            return new Rectangle(
                (int)Math.Round(rectangle.X * dpiMetricsScaled.X),
                (int)Math.Round(rectangle.Y * dpiMetricsScaled.Y),
                (int)Math.Ceiling(rectangle.Width * dpiMetricsScaled.X),
                (int)Math.Ceiling(rectangle.Height * dpiMetricsScaled.Y)
                );
        }

        public SizeF SizeInchToPixel(double width, double height)
        {
            return new SizeF(
                (float)Math.Ceiling(width * dpiMetricsScaled.X),
                (float)Math.Ceiling(height * dpiMetricsScaled.Y)
                );
        }

        /// <summary>
        /// Despite the name, both values use Math.Ceiling rather than Math.Round.
        /// </summary>
        public Size SizeInchToPixelRounded(double width, double height)
        {
            return new Size(
                (int)Math.Ceiling(width * dpiMetricsScaled.X),
                (int)Math.Ceiling(height * dpiMetricsScaled.Y)
                );
        }

        public PointF PointInchToPixel(double x, double y)
        {
            return PointInchToPixel(new PointF((float)x, (float)y));
        }

        public PointF PointInchToPixel(PointF point)
        {
            return new PointF((float)(point.X * dpiMetricsScaled.X), (float)(point.Y * dpiMetricsScaled.Y));
        }

        public Point PointInchToPixelRounded(double x, double y)
        {
            return PointInchToPixelRounded(new PointF((float)x, (float)y));
        }

        public Point PointInchToPixelRounded(PointF point)
        {
            return new Point((int)Math.Round(point.X * dpiMetricsScaled.X), (int)Math.Round(point.Y * dpiMetricsScaled.Y));
        }

        /// <summary>
        /// RectangleF is a struct, so the parameter is a copy; changing it here leaves the caller's
        /// value as it was.
        /// </summary>
        public RectangleF InchToPixel(RectangleF rectangle)
        {
            rectangle.X = (float)(rectangle.X * dpiMetricsScaled.X);
            rectangle.Y = (float)(rectangle.Y * dpiMetricsScaled.Y);
            rectangle.Width = (float)Math.Ceiling(rectangle.Width * dpiMetricsScaled.X);
            rectangle.Height = (float)Math.Ceiling(rectangle.Height * dpiMetricsScaled.Y);

            return rectangle;
        }

        /// <summary>
        /// Converts through InchToPixel and then divides by 72, rounding up. At 96 dpi scaled, 1.5
        /// gives 144 and 144/72 = 2.
        /// </summary>
        public int PointToPixel(Orientation orientation, double value)
        {
            return (int)Math.Ceiling(this.InchToPixel(orientation, value) / 72);
        }

        public double InchToPixel(Orientation orientation, double value)
        {
            var dpi = GetDpiScaled(orientation);
            // Rounded to two decimals, so 0.333 in at 96 dpi gives 31.97 rather than 31.968.
            return Math.Round(value * dpi, 2);
        }

        public double InchToPixelUnscaled(Orientation orientation, double value)
        {
            var dpi = GetDpi(orientation);
            return value * dpi;
        }

        /// <summary>
        /// The origin offset is added before Math.Floor truncates, so the result is the pixel that
        /// holds the point. At 96 dpi, 1.01 in plus 0.5 gives 97.46, which becomes 97. Math.Round
        /// after Math.Floor changes nothing.
        /// </summary>
        public int InchToPixelRounded(Orientation orientation, double value, double deviceOriginOffset = 0)
        {
            var dpi = GetDpiScaled(orientation);
            var offset = value * dpi + deviceOriginOffset;

            return (int)Math.Round(Math.Floor(offset));
        }

        public int InchToPixelRoundedUnscaled(Orientation orientation, double value)
        {
            var dpi = GetDpi(orientation);
            var pixelValue = value * dpi;

            return (int)Math.Round(Math.Floor(pixelValue));
        }


        public double PixelToInch(Orientation orientation, double value)
        {
            var dpi = GetDpiScaled(orientation);

            return value / dpi;
        }

        public double PixelToInchUnscaled(Orientation orientation, double value)
        {
            var dpi = GetDpi(orientation);

            return value / dpi;
        }

        /// <summary>
        /// Thickness is taken as hundredths of an inch. At 96 dpi, 1 gives 0.96, rounded up to 1,
        /// so a positive thickness never turns into zero pixels.
        /// </summary>
        public int LineThicknessToPixel(int thickness)
        {
            return (int)Math.Ceiling(thickness * this.dpiMetricsScaled.X / 100);
        }

        /// <summary>
        /// The width of one scaled device pixel, in inches.
        /// </summary>
        public double GetSinglePixel(Orientation orientation)
        {
            var dpi = GetDpiScaled(orientation);

            return 1 / dpi;
        }

        /// <summary>
        /// Any orientation other than Vertical uses the X (horizontal) DPI.
        /// </summary>
        private double GetDpi(Orientation orientation)
        {
            return orientation == Orientation.Vertical ? this.dpiMetrics.Y : this.dpiMetrics.X;
        }

        private double GetDpiScaled(Orientation orientation)
        {
            return orientation == Orientation.Vertical ? this.dpiMetricsScaled.Y : this.dpiMetricsScaled.X;
        }
    }
}
