/*
 * Single-bit SetWindowPos options, combined into the int uFlags of User.SetWindowPos.
 */
namespace eldefen.Common.Win32
{
	/// <summary>
	/// SetWindowPos flags.
	/// </summary>
	public enum PosFlags
	{
		SWP_NOSIZE = 0x0001,
		SWP_NOMOVE = 0x0002,
		SWP_FRAMECHANGED = 0x0020,
		SWP_SHOWWINDOW = 0x0040,
		SWP_NOOWNERZORDER = 0x0200
	}
}
