namespace eldefen.Common.Mapping
{
	/// <summary>
	/// The area an annotation covers on the map, in coordinates. The annotate viewer keeps one per annotation.
	/// </summary>
	public class GeoRectangle
	{
	}
}
