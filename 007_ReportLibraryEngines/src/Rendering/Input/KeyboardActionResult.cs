namespace ReportLibrary.Engines.Rendering.Input;

/// <summary>
/// Tells keyboard handling whether to stop or continue after an action.
/// </summary>
internal enum KeyboardActionResult
{
	Stop,
	Continue
}
