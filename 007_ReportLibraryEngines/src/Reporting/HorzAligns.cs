/*
 * Horizontal alignment choices: left, center, right and justify, valued 0 to 3.
 */
namespace ReportLibrary.Engines.Reporting;

public enum HorzAligns
{
	Left,
	Center,
	Right,
	Justify
}
