/*
 * Script comparison with symbol GE that is true when the first value is at least the second, e.g.
 * 3 GE 3 is true.
 */
namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class GreaterThanOrEqualToScriptPart : BooleanFieldBaseScriptPart
	{
		public GreaterThanOrEqualToScriptPart()
		{
			FieldFunctionSymbol = "GE";
		}
		protected override string UnParseHelperAutoNamePrefix
		{
			get { return "GreaterThanOrEqualToScriptPart-"; }
		}

		protected override bool CalculateBooleanScriptPart(double a_dValue1, double a_dValue2)
		{
			return a_dValue1 >= a_dValue2;
		}
	}
}
