namespace ReportLibrary.Engines.Rendering.Input;

/// <summary>
/// Lists mouse event kinds: move, buttons, click, hover, enter, leave.
/// </summary>
internal enum MouseAction
{
	Move,
	ButtonDown,
	ButtonUp,
	Click,
	Hover,
	Enter,
	Leave
}
