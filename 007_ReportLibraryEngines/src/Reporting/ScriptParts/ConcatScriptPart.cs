using System.Runtime.CompilerServices;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// The string concatenation script function for the library.
	/// </summary>
	public class ConcatScriptPart : FunctionBaseScriptPart
	{

		/// <summary>
		/// Creates a <see cref="ConcatScriptPart"/> instance with the appropriate argument count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConcatScriptPart()
		{
		}

		/// <summary>
		/// Gets a string with the content that shows before the number of an automatically generated name. The autoname occurs when a script's args are unparsed.
		/// </summary>
		protected override string UnParseHelperAutoNamePrefix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Performs the concatenation calculation.
		/// </summary>
		/// <param name="a_Navigation">Not in use.</param>
		/// <returns>The concatenation of the functions parameters.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < GetSubScriptPartCount(); ++i)
				sb.Append(SubScriptParts[i].CalculateValueAsString(a_Navigation, ""));
			return sb.ToString();
		}
	}
}
