/*
 * Property kinds with explicit values: None 0, Comparable 1, Rental 2, Listing 3.
 */
namespace ReportLibrary.Engines.Reporting;

public enum PropertyType
{
	None = 0,
	Comparable = 1,
	Rental = 2,
	Listing = 3
}
