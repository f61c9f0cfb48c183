namespace ReportLibrary.Engines.Rendering;

/// <summary>
/// Lists nine tool actions, such as move, add, copy and delete.
/// </summary>
public enum SxSTool
{
	MoveLeft,
	MoveRight,
	Add,
	Copy,
	Delete,
	Use,
	OptimizeImage,
	ShowMap,
	Adj
}
