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
				BringToFront = bBringToFront;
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
				return m_strCaption;
			}
			set
			{
				m_strCaption = value;
			}
		}

		public static Process GetProcess()
		{
			// The running viewer is the process named Common.
			foreach (Process oProcess in Process.GetProcessesByName("Common"))
				return oProcess;
			return null;
		}

		/// <summary>
		/// These finds the handle of the CommonViewer Window
		/// </summary>
		/// <returns></returns>
		private static IntPtr MainWindowHandle
		{
			get
			{
				Process oProcess = GetProcess();
				return oProcess != null ? oProcess.MainWindowHandle : IntPtr.Zero;
			}
		}

		// Returns true if Common is currently running.
		public static bool IsRunning()
		{
			return GetProcess() != null;
		}

		// Runs Common.exe if it isn't already running,
		private static IntPtr ShellCommonViewer(string strExe, string strURL)
		{
			if (!IsRunning())
			{
				Process oProcess = Process.Start(strExe, "\"" + strURL + "\"");
				oProcess.WaitForInputIdle(10000);
			}
			m_hWndViewer = MainWindowHandle;
			return m_hWndViewer;
		}

		public static void Close()
		{
			Process oProcess = GetProcess();
			if (oProcess != null)
				oProcess.CloseMainWindow();
			m_hWndViewer = IntPtr.Zero;
			m_hWndEdit = IntPtr.Zero;
		}

		public static void Navigate(string strExe, string strURL)
		{
			Navigate(strExe, strURL, true);
		}

		public static void Navigate(string strExe, string strURL, bool bBringToFront)
		{
			// A running viewer gets the address (and the caption, if one was set) in its edit control;
			// otherwise the viewer is started with the address on its command line.
			if (!IsRunning())
			{
				ShellCommonViewer(strExe, strURL);
				return;
			}
			m_hWndViewer = MainWindowHandle;
			m_hWndEdit = GetDlgItem(m_hWndViewer, 1);
			if (!string.IsNullOrEmpty(m_strCaption))
			{
				SendMessage(m_hWndViewer, WM_SETTEXT, 0, m_strCaption);
				m_strCaption = null;
			}
			SendMessage(m_hWndEdit != IntPtr.Zero ? m_hWndEdit : m_hWndViewer, WM_SETTEXT, 0, strURL);
			if (bBringToFront)
				Microsoft.VisualBasic.Interaction.AppActivate(GetProcess().Id);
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
