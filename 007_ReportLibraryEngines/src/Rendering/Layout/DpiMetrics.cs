/*
 * Holds an immutable horizontal and vertical dots-per-inch pair, read from a Graphics, from a
 * window's device context, or from the desktop window. The static constructor sets up a
 * Lazy-wrapped desktop value, which Desktop reads during rendering.
 */
using System;
using System.Drawing;
using eldefen.Common.Library;

using eldefen.Common.Win32;

namespace ReportLibrary.Engines.Rendering.Layout
{
    public partial struct DpiMetrics
    {
        /// <summary>
        /// Optimize performance. Otherwise, may have to
        /// re-query the OS many times durying rendering.
        /// </summary>
        private static eldefen.Common.Library.Lazy<DpiMetrics> desktopInstance;

        public static DpiMetrics Desktop
        {
            get { return DpiMetrics.desktopInstance.Value; }
        }

        public readonly double Horizontal;
        public readonly double Vertical;

        public DpiMetrics(double horizontal, double vertical)
        {
            this.Horizontal = horizontal;
            this.Vertical = vertical;

        }

        /// <summary>
        /// Scales both axes by one factor, e.g. 96 x 96 scaled by 1.5 gives 144 x 144.
        /// </summary>
        public DpiMetrics ScaleTo(double scale)
        {
            return new DpiMetrics(
                this.Horizontal * scale,
                this.Vertical * scale);
        }

        public override bool Equals(Object obj)
        {
            if (!(obj is DpiMetrics))
            {
                return false;
            }
            DpiMetrics other = (DpiMetrics)obj;
            // Each axis is compared with double.Equals, so values must match exactly and NaN
            // counts as equal to NaN.
            return other.Vertical.Equals(this.Vertical) &&
                other.Horizontal.Equals(this.Horizontal);
        }

        public override int GetHashCode()
        {
            int hCode = this.Horizontal.GetHashCode();
            int vCode = this.Vertical.GetHashCode();
            // (hCode << 5) + hCode is hCode * 33, so swapping the axes usually changes the hash,
            // e.g. codes 1 and 2 give 33 ^ 2 = 35, while 2 and 1 give 66 ^ 1 = 67.
            return ((hCode << 5) + hCode) ^ vCode;
        }

        public static DpiMetrics FromGraphics(Graphics graphics)
        {
            return new DpiMetrics(
                graphics.DpiX, graphics.DpiY);
        }

        public static DpiMetrics FromHwnd(IntPtr hwnd)
        {
            double xDpi, yDpi;
            // The using block disposes the device context before the two values are returned.
            using (var cachedDc = GdiBuffer.Get(hwnd))
            {
                xDpi = NativeMethods.GetDeviceCaps(cachedDc.HDC, DeviceCaps.LOGPIXELSX);
                yDpi = NativeMethods.GetDeviceCaps(cachedDc.HDC, DeviceCaps.LOGPIXELSY);
            }
            return new DpiMetrics(xDpi, yDpi);
        }

        public static DpiMetrics FromDesktop()
        {
            var hWnd = NativeMethods.GetDesktopWindow();
            return DpiMetrics.FromHwnd(hWnd);
        }

        static DpiMetrics()
        {
            // Reads the same way as FromDesktop, but behind the Lazy wrapper, so Desktop uses this
            // factory instead of calling FromDesktop each time.
            desktopInstance = new eldefen.Common.Library.Lazy<DpiMetrics>(() =>
            {
                IntPtr hwnd = NativeMethods.GetDesktopWindow();
                double xDpi, yDpi;
                using (var cachedDc = GdiBuffer.Get(hwnd))
                {
                    xDpi = NativeMethods.GetDeviceCaps(cachedDc.HDC, DeviceCaps.LOGPIXELSX);
                    yDpi = NativeMethods.GetDeviceCaps(cachedDc.HDC, DeviceCaps.LOGPIXELSY);
                }
                return new DpiMetrics(xDpi, yDpi);
            });
        }
    }
}
