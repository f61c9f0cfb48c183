/*
 * Vertical alignment choices: top, middle and bottom, valued 0 to 2.
 */
namespace ReportLibrary.Engines.Reporting;

public enum VertAligns
{
	Top,
	Middle,
	Bottom
}
