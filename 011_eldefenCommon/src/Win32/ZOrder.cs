namespace eldefen.Common.Win32
{
	/// <summary>
	/// SetWindowPos insert-after handles.
	/// </summary>
	public enum ZOrder
	{
		HWND_TOP = 0
	}
}
