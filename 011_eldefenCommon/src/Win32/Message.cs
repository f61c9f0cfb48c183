namespace eldefen.Common.Win32
{
	/// <summary>
	/// Window message numbers handled by the custom-frame controls.
	/// </summary>
	public enum Message
	{
		WM_WINDOWPOSCHANGED = 0x0047,
		WM_NCCALCSIZE = 0x0083,
		WM_NCPAINT = 0x0085,
		WM_NCLBUTTONDOWN = 0x00A1,
		WM_MOUSEMOVE = 0x0200,
		WM_LBUTTONDOWN = 0x0201,
		WM_LBUTTONUP = 0x0202
	}
}
