namespace ReportLibrary.Engines.Rendering.Input;

/// <summary>
/// Implicit values 0 to 3 match the click count, so Double is 2.
/// </summary>
internal enum MouseClickCount
{
	None,
	Single,
	Double,
	Triple
}
