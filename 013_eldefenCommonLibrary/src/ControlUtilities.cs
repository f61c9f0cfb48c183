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

		/// <summary>
		/// Turns painting of the control off or on with WM_SETREDRAW; where user32 is missing the
		/// control's layout is suspended or resumed instead.
		/// </summary>
		private static void SetRedraw(Control control, bool bRedraw)
		{
			try
			{
				SendMessage(control.Handle, WM_SETREDRAW, bRedraw, 0);
			}
			catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
			{
				if (bRedraw)
					control.ResumeLayout(true);
				else
					control.SuspendLayout();
			}
		}

		private static void OnControlThread(Control control, MethodInvoker action)
		{
			if (control.InvokeRequired)
				control.Invoke(action);
			else
				action();
		}

		public static void SuspendDrawing(Control control)
		{
			SetRedraw(control, false);
		}

		/// <summary>
		/// Nested calls are counted: drawing stops on the first Suspend and starts again only when
		/// the matching last Resume brings the count back to 0. Returns the new count.
		/// </summary>
		public static int SuspendDrawingCounted(Control control, ref int nSuspendCount)
		{
			if (nSuspendCount++ == 0)
				SuspendDrawing(control);
			return nSuspendCount;
		}

		/// <summary>
		/// Turns painting back on and repaints the control.
		/// </summary>
		public static void ResumeDrawing(Control control)
		{
			SetRedraw(control, true);
			control.Refresh();
		}

		public static int ResumeDrawingCounted(Control control, ref int nSuspendCount)
		{
			if (nSuspendCount > 0 && --nSuspendCount == 0)
				ResumeDrawing(control);
			return nSuspendCount;
		}

		public static void SuspendDrawingThreadSafe(Control control)
		{
			OnControlThread(control, () => SuspendDrawing(control));
		}

		/// <summary>
		/// As the counted methods, run on the control's own thread.
		/// </summary>
		public static int SuspendDrawingCountedThreadSafe(Control control, ref int nSuspendCount)
		{
			int nCount = nSuspendCount;
			OnControlThread(control, () => SuspendDrawingCounted(control, ref nCount));
			nSuspendCount = nCount;
			return nSuspendCount;
		}

		public static void ResumeDrawingThreadSafe(Control control)
		{
			OnControlThread(control, () => ResumeDrawing(control));
		}

		public static int ResumeDrawingCountedThreadSafe(Control control, ref int nSuspendCount)
		{
			int nCount = nSuspendCount;
			OnControlThread(control, () => ResumeDrawingCounted(control, ref nCount));
			nSuspendCount = nCount;
			return nSuspendCount;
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
			// Drops folders after the root, one at a time, in favour of "...", until the text fits
			// nWidth pixels in the control's font; the file name itself is always kept.
			if (string.IsNullOrEmpty(strPath) || TextRenderer.MeasureText(strPath, ctl.Font).Width <= nWidth)
				return strPath;
			char chSep = strPath.IndexOf('\\') >= 0 ? '\\' : '/';
			System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>(strPath.Split(chSep));
			string strResult = strPath;
			while (parts.Count > 2)
			{
				parts.RemoveAt(1);
				strResult = parts[0] + chSep + "..." + chSep + string.Join(chSep.ToString(), parts.GetRange(1, parts.Count - 1).ToArray());
				if (TextRenderer.MeasureText(strResult, ctl.Font).Width <= nWidth)
					return strResult;
			}
			return strResult;
		}

		/// <summary>
		/// Utility to show a form as a single instance - useful for mutually exclusive forms with the same functionality (same owner?)
		/// </summary>
		/// <param name="form"></param>
		/// <param name="owner"></param>
		/// <param name="modal"></param>
		public static void ShowSingleForm(Form form, IWin32Window owner, bool modal)
		{
			// Closes other open forms of the same kind and owner before showing this one.
			foreach (Form other in new System.Collections.ArrayList(Application.OpenForms))
			{
				if (other != form && other.GetType() == form.GetType() && other.Owner == owner as Form)
					other.Close();
			}
			if (modal)
				form.ShowDialog(owner);
			else
				form.Show(owner);
		}
	}
}
