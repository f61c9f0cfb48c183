#region Using Directives

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Win32;

#endregion

namespace eldefen.Common.Library
{
	public static class CommonViewer
	{
		public class CommonViewerEventArgs : EventArgs
		{
			public bool BringToFront;

			public CommonViewerEventArgs()
			{
			}

			public CommonViewerEventArgs(bool bBringToFront)
			{
			}
		}


		//	WM_SETTEXT
		private const int WM_SETTEXT	= 0x000C;

		//	WM_CLOSE
		private const int WM_CLOSE		= 0x0010;


		/// <summary>
		/// The window handle for Common Viewer will be typically whatever carriage is currently being
		/// displayed. The handle is found by using the Win API FindWindow using the string "_X_" as the
		/// search criteria, where X is one of the following:
		/// 
		///		STB - Scan to Box
		///		ALON - Alon
		///		KERA - AppleTree
		///		OLCV - Old Cart View
		///		HELP - Library
		///		CUBB - Cubby Briefcase
		///		LORE - Lore
		/// </summary>
		private static IntPtr m_hWndViewer;



		// This is the edit control child window that receives
		// embedded messages from the viewer.
		private static IntPtr m_hWndEdit;

		// The caption to give the example form during the next
		// call to the Navigate method.
		private static string m_strCaption;

		[DllImport("user32.dll")]
		private static extern IntPtr FindWindowEx(IntPtr hwndParent,  IntPtr hwndChildAfter,  string lpszClass,  string lpszWindow);

		[DllImport("user32.dll")]
		private static extern IntPtr GetDlgItem(IntPtr hDlg,  int nIDDlgItem);

		/// <summary>
		/// With CharSet.Ansi, the string overload marshals lParam as a single-byte string.
		/// </summary>
		[DllImport("user32.dll", CharSet=CharSet.Ansi)]
		private static extern int SendMessage(IntPtr hwnd,  int wMsg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet=CharSet.Ansi)]
		private static extern int SendMessage(IntPtr hwnd,  int wMsg, int wParam, string lParam);

		[DllImport("user32.dll")]
		private static extern bool IsWindow(IntPtr hWnd);

		public static string Caption
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always returns null, so callers must not dereference the result.
		/// </summary>
		public static Process GetProcess()
		{
			return null;
		}

		/// <summary>
		/// These finds the handle of the CommonViewer Window
		/// </summary>
		/// <returns></returns>
		private static IntPtr MainWindowHandle
		{
			// Always returns IntPtr.Zero, which means no viewer window is found.
			get
			{
				return IntPtr.Zero;
			}
		}

		// Returns true if Common is currently running.
		public static bool IsRunning()
		{
			// Always false, so callers that only send to a running viewer will skip sending.
			return false;
		}

		// Runs Common.exe if it isn't already running,
		private static IntPtr ShellCommonViewer(string strExe, string strURL)
		{
			// Returns IntPtr.Zero whether or not the viewer is started.
			return IntPtr.Zero;
		}

		public static void Close()
		{
		}

		public static void Navigate(string strExe, string strURL)
		{
		}

		/// <summary>
		/// The bBringToFront flag and the arguments of both overloads are not used.
		/// </summary>
		public static void Navigate(string strExe, string strURL, bool bBringToFront)
		{
		}

		private class NativeMethods
        {
            public const int WM_COPYDATA = 0x4A;

            #region Structs
            /// <summary>
            /// Field order and types must stay as declared, because this struct's layout matches
            /// the native COPYDATASTRUCT used with WM_COPYDATA.
            /// </summary>
            public struct COPYDATASTRUCT
            {
                public IntPtr dwData;
                /// <summary>
                /// cbData is the byte count of the block at lpData, not a character count.
                /// </summary>
                public int cbData;
                public IntPtr lpData;
            }
            #endregion

            #region Functions
            #region SendMessage

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
            #endregion


#endregion

		}
	}

}
