#region Namespaces.

using System;
using System.Windows.Forms;

#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// Gets the truncated value from a string
	/// </summary>
	public class TruncateScriptPart : OneFieldBaseScriptPart
	{
		public TruncateScriptPart() : base() {}

		#region Protected methods.

		/// <summary>
		/// Gets the object representing the unparsed auto name of this object.
		/// </summary>
		/// <value>The object auto name.</value>
		protected override String UnParseHelperAutoNamePrefix
		{
			// The prefix used when writing this part back to script text.
			get { return "TRUNCATE"; }
		}

		/// <summary>
		/// Performs the one field calculation.
		/// </summary>
		/// <param name="a_dField">A_d field.</param>
		/// <returns></returns>
		protected override Double PerformOneFieldCalculation(Double a_dField)
		{
			// Drops the fraction toward zero: 2.7 gives 2 and -2.7 gives -2.
			return Math.Truncate(a_dField);
		}
		#endregion
	}
}
