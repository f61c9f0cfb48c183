namespace ReportLibrary.Engines.Rendering.Input;

/// <summary>
/// Names the three keyboard event stages: key down, up, press.
/// </summary>
public enum KeyboardAction
{
	KeyDown,
	KeyUp,
	KeyPress
}
