/*
 * Script function named GetFocusOnField whose value is the name of the field that currently has
 * focus, read from the navigation object.
 */
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class GetFocusOnFieldScriptPart : FunctionBaseScriptPart
	{
		public GetFocusOnFieldScriptPart()
		{ }
		protected override string UnParseHelperAutoNamePrefix
		{
			get { return "GetFocusOnField"; }
		}
		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			return a_Navigation.FieldNameThatHasFocus;
		}
	}
}
