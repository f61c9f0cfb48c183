using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eldefen.Common.Win32
{
	/// <summary>
	/// user32 calls used by the custom-frame controls (HeaderPanel, MsgHeaderPanel). Where the
	/// runtime has no user32 (Mono on X11), the calls it lacks are done through Windows Forms.
	/// </summary>
	public static class User
	{
		public static readonly IntPtr NULL = IntPtr.Zero;

		private const int IDC_HAND = 32649;

		private static readonly bool s_bWin32 = Environment.OSVersion.Platform == PlatformID.Win32NT;

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

		[DllImport("user32.dll", EntryPoint = "GetWindowDC")]
		private static extern IntPtr NativeGetWindowDC(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "ScreenToClient")]
		private static extern bool NativeScreenToClient(IntPtr hWnd, ref Point lpPoint);

		[DllImport("user32.dll", EntryPoint = "LoadCursor")]
		private static extern IntPtr NativeLoadCursor(IntPtr hInstance, int lpCursorName);

		[DllImport("user32.dll", EntryPoint = "SetCursor")]
		private static extern IntPtr NativeSetCursor(IntPtr hCursor);

		// Without user32: one Graphics per window, kept so that the HDC it hands out stays valid
		// and the Graphics is never finalized while its HDC is out.
		private static readonly System.Collections.Generic.Dictionary<IntPtr, IntPtr> s_windowDCs = new System.Collections.Generic.Dictionary<IntPtr, IntPtr>();
		private static readonly System.Collections.Generic.List<Graphics> s_windowGraphics = new System.Collections.Generic.List<Graphics>();

		/// <summary>
		/// A device context for the whole window. Without user32 it is the HDC of a Graphics on
		/// the window, which Graphics.FromHdc takes back.
		/// </summary>
		public static IntPtr GetWindowDC(IntPtr hWnd)
		{
			if (s_bWin32)
				return NativeGetWindowDC(hWnd);

			lock (s_windowDCs)
			{
				IntPtr hdc;
				if (!s_windowDCs.TryGetValue(hWnd, out hdc))
				{
					Graphics g = Graphics.FromHwnd(hWnd);
					s_windowGraphics.Add(g);
					hdc = g.GetHdc();
					GC.SuppressFinalize(g);
					s_windowDCs[hWnd] = hdc;
				}
				return hdc;
			}
		}

		public static bool ScreenToClient(IntPtr hWnd, ref Point lpPoint)
		{
			if (s_bWin32)
				return NativeScreenToClient(hWnd, ref lpPoint);

			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			lpPoint = control.PointToClient(lpPoint);
			return true;
		}

		public static IntPtr LoadCursor(IntPtr hInstance, int lpCursorName)
		{
			if (s_bWin32)
				return NativeLoadCursor(hInstance, lpCursorName);

			return (lpCursorName == IDC_HAND ? Cursors.Hand : Cursors.Default).Handle;
		}

		public static IntPtr SetCursor(IntPtr hCursor)
		{
			if (s_bWin32)
				return NativeSetCursor(hCursor);

			Cursor previous = Cursor.Current;
			Cursor.Current = hCursor == IntPtr.Zero ? null : new Cursor(hCursor);
			return previous != null ? previous.Handle : IntPtr.Zero;
		}

		/// <summary>
		/// The point packed in a mouse message's LParam (x low word, y high word), as the int that
		/// Point(int) unpacks.
		/// </summary>
		public static int LPARAMToPoint(IntPtr lParam)
		{
			return unchecked((int) lParam.ToInt64());
		}
	}
}
