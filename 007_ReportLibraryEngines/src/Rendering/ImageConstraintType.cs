namespace ReportLibrary.Engines.Rendering;

/// <summary>
/// Says whether an image is bound vertically, horizontally, or matches exactly.
/// </summary>
internal enum ImageConstraintType
{
	VerticallyBound,
	HorizontallyBound,
	PerfectMatch
}
