using ReportLibrary.Engines.Reporting.Commands;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// Performs the posate script function for the report language.
	/// </summary>
	public class PosateScriptPart : OneFieldBaseScriptPart
	{

		/// <summary>
		/// The default constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PosateScriptPart()
		{
		}

		/// <summary>
		/// Gets a string with the content that shows before the number of an automatically generated name.
		/// The autoname occurs when a script's args are unparsed.
		/// </summary>
		protected override string UnParseHelperAutoNamePrefix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return "POSATE"; }
		}

		/// <summary>
		/// Performs the PosateScriptPart's calculation.
		/// </summary>
		/// <param name="a_dField">The field that will be inserted in the Posate operation.</param>
		/// <returns>The result of the Posate operation.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double PerformOneFieldCalculation(double a_dField)
		{
			return a_dField;
		}
	}
}
