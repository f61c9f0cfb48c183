namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class GreaterThanOrEqualToScriptPart : BooleanFieldBaseScriptPart
	{
		public GreaterThanOrEqualToScriptPart()
			: base(Enums.ScriptParts.GetEnumFromEnumPartValue(Enums.ScriptParts.GreaterThanOrEqualTo), GreaterThanOrEqualToScriptPart.ScriptPartEnumValues.GreaterThanOrEqualTo)
		{ }
		protected override string UnParseHelperAutoNamePrefix
		{
			get { return ReportLibrary.Engines.Reporting.ScriptParts.Enums.ScriptParts.GetAcronymFromEnumPartValue(ReportLibrary.Engines.Reporting.ScriptParts.Enums.ScriptParts.GreaterThanOrEqualTo); }
		}

		/// <summary>
		/// Exact double comparison. 0.3 &gt;= 0.1 + 0.2 is false, and any NaN gives false.
		/// </summary>
		protected override bool CalculateBooleanScriptPart(double a_dValue1, double a_dValue2)
		{
			return a_dValue1 >= a_dValue2;
		}
	}
}
