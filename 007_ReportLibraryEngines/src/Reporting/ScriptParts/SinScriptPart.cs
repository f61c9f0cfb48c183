/*
 * Implements the SIN script function on one numeric field, which is read as radians.
 */
#region

using System;

using eldefen.Common.Library;

#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class SinScriptPart : ReportLibrary.Engines.Reporting.ScriptParts.OneFieldBaseScriptPart
	{
		public SinScriptPart ( )
		{
			m_UnparseHelperAutoNamePrefix = "SIN";
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			get
			{
				return ( "SIN" );
			}
		}

		protected override double PerformOneFieldCalculation ( double a_dField )
		{
			// The input is in radians, so Math.PI / 2 gives 1 and 0 gives 0.
			return ( Math.Sin ( a_dField ) );
		}
	}
}
