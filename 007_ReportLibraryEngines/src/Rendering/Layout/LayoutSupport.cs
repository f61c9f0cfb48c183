// The names LayoutContext reads on DpiMetrics, and the desktop DC DpiMetrics reads its DPI from.
using System;
using eldefen.Common.Win32;

namespace ReportLibrary.Engines.Rendering.Layout
{
    public partial struct DpiMetrics
    {
        public double X
        {
            get { return Horizontal; }
        }

        public double Y
        {
            get { return Vertical; }
        }

        /// <summary>Each axis multiplied by its own factor.</summary>
        public DpiMetrics ScaleSize(double horizontal, double vertical)
        {
            return new DpiMetrics(Horizontal * horizontal, Vertical * vertical);
        }

        /// <summary>The DPI of the system's display (the desktop's).</summary>
        public static DpiMetrics FromCurrentSystem()
        {
            return Desktop;
        }
    }
}

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>A window's device context, released when disposed.</summary>
    internal sealed class GdiBuffer : IDisposable
    {
        private readonly IntPtr hwnd;

        public IntPtr HDC { get; private set; }

        private GdiBuffer(IntPtr hwnd)
        {
            this.hwnd = hwnd;
            HDC = NativeMethods.GetDC(hwnd);
        }

        public static GdiBuffer Get(IntPtr hwnd)
        {
            return new GdiBuffer(hwnd);
        }

        public void Dispose()
        {
            if (HDC != IntPtr.Zero)
                NativeMethods.ReleaseDC(hwnd, HDC);
            HDC = IntPtr.Zero;
        }
    }
}
