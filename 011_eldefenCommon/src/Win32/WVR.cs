namespace eldefen.Common.Win32
{
	/// <summary>
	/// WM_NCCALCSIZE results.
	/// </summary>
	public enum WVR
	{
		REDRAW = 0x0300
	}
}
