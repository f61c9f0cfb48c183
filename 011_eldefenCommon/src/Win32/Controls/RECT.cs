using System.Runtime.InteropServices;

namespace eldefen.Common.Win32.Controls
{
	/// <summary>
	/// The Win32 RECT that window messages fill in (046's TXTextSpellChecker holds one in its
	/// LINERECT): edges in pixels, four ints in this order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}
}
