/*
 * Lists comp header navigation kinds: four directions and scrolling.
 */
namespace ReportLibrary.Engines.Rendering;

public enum CompHeaderNavigationType
{
	Left,
	Right,
	Up,
	Down,
	Scroll
}
