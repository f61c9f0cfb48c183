using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class GetFocusOnFieldScriptPart : FunctionBaseScriptPart
	{
		public GetFocusOnFieldScriptPart()
			: base(Enums.ScriptParts.GetEnumFromEnumPartValue(Enums.ScriptParts.GetFocusOnField), GetFocusOnFieldScriptPart.ScriptPartEnumValues.GetFocusOnField)
		{ }
		protected override string UnParseHelperAutoNamePrefix
		{
			get { return ReportLibrary.Engines.Reporting.ScriptParts.Enums.ScriptParts.GetAcronymFromEnumPartValue(ReportLibrary.Engines.Reporting.ScriptParts.Enums.ScriptParts.GetFocusOnField); }
		}
		/// <summary>
		/// Returns the focused field's name as the navigation reports it, not the field object.
		/// </summary>
		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			return a_Navigation.FieldNameThatHasFocus;
		}
	}
}
