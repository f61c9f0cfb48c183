using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Mercury.Library
{
    /// <summary>The Win32 call the wizard's window makes to sit in the calling product's window.</summary>
    public static class DllImports
    {
        [DllImport("user32.dll", EntryPoint = "SetParent")]
        private static extern IntPtr Win32SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>Makes the window a child of the parent window; with no parent (zero) the window stays top-level.</summary>
        public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            return hWndNewParent == IntPtr.Zero ? IntPtr.Zero : Win32SetParent(hWndChild, hWndNewParent);
        }
    }
}

namespace Mercury.DeliveryPlugin.Common.Exceptions
{
    /// <summary>A plug-in page failed while the wizard set it up (its message names the page).</summary>
    public class ExceptionHandlingException : Exception
    {
        public ExceptionHandlingException(string strMessage) : base(strMessage)
        {
        }
    }
}

namespace Mercury.Delivery
{
    /// <summary>The wizard window's images (blank).</summary>
    internal static class Images
    {
        internal static Image DontImage
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
