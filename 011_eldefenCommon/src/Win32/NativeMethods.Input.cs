using System.Windows.Forms;

namespace eldefen.Common.Win32
{
	/// <summary>
	/// user32 calls. GetDoubleClickTime is read through Windows Forms, which asks user32 on Windows
	/// and the desktop settings under Mono.
	/// </summary>
	public static partial class NativeMethods
	{
		/// <summary>Milliseconds within which a second click makes a double click.</summary>
		public static int GetDoubleClickTime()
		{
			return SystemInformation.DoubleClickTime;
		}
	}
}
