namespace eldefen.Common.Controls
{
	/// <summary>Where text sits in a label part (row and column).</summary>
	public enum TextAlignments
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
