namespace ReportLibrary.Engines.Rendering;

/// <summary>
/// Each value is its own power of two, so Printing | Rendering is 24.
/// </summary>
public enum RenderFlagsTypes
{
	None = 0,
	PDFVerticalTextAsBitmap = 1,
	UsePDFVerticalTextOffset = 2,
	SkipImageRendering = 4,
	Printing = 8,
	Rendering = 16,
	TemplateDesign = 32
}
