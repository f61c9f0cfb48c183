// Scroll bar types and the user32 scroll bar call ManualScrollPanel uses.
using System;
using System.Runtime.InteropServices;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>A window's scroll bar, by its Win32 number (SB_HORZ, SB_VERT).</summary>
    public enum ScrollBarTypes
    {
        Horizontal = 0,
        Vertical = 1
    }

    internal static class DrawUtilities
    {
        /// <summary>The largest coordinate a window can scroll to (16-bit GDI coordinates).</summary>
        public const int MaximumControlCoord = short.MaxValue;
    }

    [Flags]
    internal enum ScrollInfoMask : uint
    {
        SIF_RANGE = 0x1,
        SIF_PAGE = 0x2,
        SIF_POS = 0x4,
        SIF_DISABLENOSCROLL = 0x8,
        SIF_TRACKPOS = 0x10,
        SIF_ALL = SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SCROLLINFO
    {
        public uint cbSize;
        public ScrollInfoMask fMask;
        public int nMin;
        public int nMax;
        public uint nPage;
        public int nPos;
        public int nTrackPos;

        public static readonly uint SizeOf = (uint)Marshal.SizeOf(typeof(SCROLLINFO));
    }

    internal static class GdiMethods
    {
        [DllImport("user32.dll")]
        public static extern bool GetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi);
    }
}
