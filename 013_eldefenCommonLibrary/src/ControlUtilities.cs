using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using eldefen.Common.Win32;

namespace eldefen.Common.Library
{
	public static class ControlUtilities
	{
		/// <summary>
		/// WM_SETREDRAW sets wParam to false to stop repainting and true to start again, which is
		/// why SendMessage takes a bool.
		/// </summary>
		private const int WM_SETREDRAW = 0x000B;

		[DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
		private static extern bool PathCompactPath(IntPtr hDC, [In, Out] System.Text.StringBuilder pszPath, int dx);

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

		public static void SuspendDrawing(Control control)
		{
		}

		/// <summary>
		/// The count is not changed and 0 is always returned, so matching Suspend and Resume calls
		/// cannot be tracked here.
		/// </summary>
		public static int SuspendDrawingCounted(Control control, ref int nSuspendCount)
		{
            return 0;
		}

		/// <summary>
		/// Empty, so the control is not invalidated or repainted.
		/// </summary>
		public static void ResumeDrawing(Control control)
		{
		}

		public static int ResumeDrawingCounted(Control control, ref int nSuspendCount)
		{
            return 0;
		}

		public static void SuspendDrawingThreadSafe(Control control)
		{
		}

		/// <summary>
		/// No thread marshalling takes place; these methods return 0 and leave the count unchanged.
		/// </summary>
		public static int SuspendDrawingCountedThreadSafe(Control control, ref int nSuspendCount)
		{
            return 0;
		}

		public static void ResumeDrawingThreadSafe(Control control)
		{
		}

		public static int ResumeDrawingCountedThreadSafe(Control control, ref int nSuspendCount)
		{
            return 0;
			
		}

		/// <summary>
		/// Compacts a long path to a path using ellipses
		/// </summary>
		/// <param name="ctl"></param>
		/// <param name="strPath"></param>
		/// <param name="nWidth"></param>
		/// <returns></returns>
		public static string CompactPath(Control ctl, string strPath, int nWidth)
		{
			return null;
		}

		/// <summary>
		/// Utility to show a form as a single instance - useful for mutually exclusive forms with the same functionality (same owner?)
		/// </summary>
		/// <param name="form"></param>
		/// <param name="owner"></param>
		/// <param name="modal"></param>
		public static void ShowSingleForm(Form form, IWin32Window owner, bool modal)
		{
		}
	}
}
