/*
 * Two script parts that each plug one arithmetic step into their base classes: MinScriptPart
 * returns the smaller of two field values and AbsScriptPart the absolute value of one. Both give a
 * null auto-name prefix.
 */
namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// Summary description for MinScriptPart.
	/// </summary>
	public class MinScriptPart : TwoFieldBaseScriptPart
	{
		public MinScriptPart()
		{
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			get{ return null; }
		}
		
		protected override double PerformTwoFieldCalculation( double a_dField1, double a_dField2 )
		{ return System.Math.Min( a_dField1, a_dField2 ); }
	}
	/// <summary>
	/// Summary description for AbsScriptPart.
	/// </summary>
	public class AbsScriptPart : OneFieldBaseScriptPart
	{
		public AbsScriptPart()
		{
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			get{ return null; }
		}
		
		protected override double PerformOneFieldCalculation( double a_dField )
		{ return System.Math.Abs( a_dField ); }
	}
}
