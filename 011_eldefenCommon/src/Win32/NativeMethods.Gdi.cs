using System;
using System.Runtime.InteropServices;

namespace eldefen.Common.Win32
{
    /// <summary>
    /// user32/gdi32/winspool calls of the report engine's layout, font cache and default printer.
    /// </summary>
    public static partial class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, DeviceCaps index);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string name);

        /// <summary>The error of the last call made with SetLastError.</summary>
        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }

        /// <summary>a_dNumber * a_iNumerator / a_iDenominator, rounded (as kernel32 MulDiv).</summary>
        public static int MulDiv(double a_dNumber, int a_iNumerator, int a_iDenominator)
        {
            return (int)Math.Round(a_dNumber * a_iNumerator / a_iDenominator, MidpointRounding.AwayFromZero);
        }
    }
}
