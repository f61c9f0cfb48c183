using System;
using System.Runtime.CompilerServices;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// Performs the Index Of String function for the report script.
	/// </summary>
	public class IndexOfScriptPart : StringCommandBaseScriptPart
	{

		/// <summary>
		/// Creates a <see cref="IndexOfScriptPart"/> instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IndexOfScriptPart()
			: base()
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
		/// Performs the <see cref="CalculateValue"/> for the instance: the position of the second
		/// parameter in the first (0 for the first character), -1 when it is not there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string CalculateStringHelper(string[] a_strParameters)
		{
			return a_strParameters[0].IndexOf(a_strParameters[1], StringComparison.Ordinal).ToString();
		}
	}
}
