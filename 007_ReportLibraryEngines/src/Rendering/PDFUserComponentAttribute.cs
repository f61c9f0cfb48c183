namespace eldefen.Common.PDFLib
{
	/// <summary>How a header part behaves when exported with the page (PDF user components).</summary>
	public enum PDFUserComponentAttribute
	{
		UserEvents,
		Focusable,
		Scrollable
	}
}
