/*
 * Evaluates a plain-text token to its original script source, unchanged. Evaluation records a
 * debug entry showing that text before returning it.
 */
#region


using eldefen.Common.Library;

#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class PlainTextScriptPart : FunctionBaseScriptPart
	{
		public PlainTextScriptPart ( )
			: base ( )
		{
			m_TokenType = ScriptPart.TokenTypes.PlainText;
			m_UnparseHelperAutoNamePrefix = "PLAINTEXT";
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			get
			{
				return ( "PLAINTEXT" );
			}
		}

		/// <summary>
		/// No parsing or arithmetic happens here. For example, source "Total due" yields the string
		/// "Total due" as the value.
		/// </summary>
		protected override object CalculateValueHelper ( EngineNavigation a_Navigation )
		{
			AddDebugEntryStart ( a_Navigation, "PlainText:  " + m_strOriginalScriptSource );
			return ( this.OriginalScriptSource );
		}
	}
}
