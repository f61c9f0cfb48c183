using System.Runtime.CompilerServices;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// A port of the old Edit Align Script from the main report script engine.
	/// Performs conversions from center justified to left justified strings, for monospaced fonts.
	/// </summary>
	public class EditAlignScriptPart : FunctionBaseScriptPart
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditAlignScriptPart()
		{
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Padding and trimming spaces only lines text up when every character has the same width.
		/// This is why the conversion holds only for monospaced fonts. EditAlign(text, width): the
		/// trimmed text, led by the spaces that centre it in a line of width characters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			string strText = (GetSubScriptPartCount() > 0) ? SubScriptParts[0].CalculateValueAsString(a_Navigation, "").Trim() : "";
			int iWidth = (GetSubScriptPartCount() > 1) ? SubScriptParts[1].CalculateValueAsInt32(a_Navigation, 0) : 0;
			return new string(' ', System.Math.Max(0, (iWidth - strText.Length) / 2)) + strText;
		}
	}
}
