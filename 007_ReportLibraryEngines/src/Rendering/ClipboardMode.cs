/*
 * Holds three string keys, two native ones and one legacy one, for clipboard modes.
 */
namespace ReportLibrary.Engines.Rendering;

internal static class ClipboardMode
{
	public const string Native = "61C8B3B8D2AE447CA19F3222412C2E32";

	public const string NativeEdit = "94CB3F1135E6415B80998CF5838D942C";

	public const string Legacy = "alaFormFormatedText";
}
