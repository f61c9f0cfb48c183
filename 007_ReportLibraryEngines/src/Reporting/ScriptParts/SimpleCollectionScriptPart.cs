/*
 * Groups script parts in a list and evaluates the group by handing that list to
 * CalculateValuesOfSubScriptParts.
 */
#region

using System.Collections.Generic;

using eldefen.Common.Library;


#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class SimpleCollectionScriptPart : ScriptPart
	{
		List <ScriptPart> m_lsSimpleScriptParts = new List <ScriptPart> ( );

		public SimpleCollectionScriptPart ( )
			: base ( )
		{
		}

		/// <summary>
		/// The getter returns the live list, so callers add sub-parts directly to it before
		/// evaluation.
		/// </summary>
		public List <ScriptPart> SimpleSubScriptParts
		{
			get
			{
				return ( m_lsSimpleScriptParts );
			}
		}

		protected override object CalculateValueHelper ( EngineNavigation a_Navigation )
		{
			return ( CalculateValuesOfSubScriptParts ( a_Navigation, m_lsSimpleScriptParts ) );
		}
	}
}
