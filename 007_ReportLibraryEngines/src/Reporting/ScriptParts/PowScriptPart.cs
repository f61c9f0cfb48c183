using ReportLibrary.Engines.Reporting.Commands;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// Performs the integer exponent script function for the report language.
	/// </summary>
	public class PowScriptPart : TwoFieldBaseScriptPart
	{

		/// <summary>
		/// The default constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PowScriptPart()
		{
		}

		/// <summary>
		/// Gets a string with the content that shows before the number of an automatically generated name. The autoname occurs when a script's args are unparsed.
		/// </summary>
		protected override string UnParseHelperAutoNamePrefix
		{
			// This prefix starts the generated name for this function's arguments when they are
			// unparsed.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Performs the PowScriptPart's calculation.
		/// </summary>
		/// <param name="a_dField1">The first field that will be inserted in the Exponent operation.</param>
		/// <param name="a_dField2">The second field that will be inserted in the Exponent operation.</param>
		/// <returns>The result of the Exponent operation.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double PerformTwoFieldCalculation(double a_dField1, double a_dField2)
		{
			// Both fields arrive as double, so an exponent of 3 comes in as 3.0. The result is a
			// double as well, so a whole-number answer reads 8.0, not 8.
			return System.Math.Pow(a_dField1, a_dField2);
		}
	}
}
