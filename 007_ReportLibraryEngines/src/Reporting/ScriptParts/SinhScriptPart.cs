/*
 * Implements the SINH script function, the hyperbolic sine of one numeric field.
 */
#region

using System;

using eldefen.Common.Library;

#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class SinhScriptPart : ReportLibrary.Engines.Reporting.ScriptParts.OneFieldBaseScriptPart
	{
		public SinhScriptPart ( )
		{
			m_UnparseHelperAutoNamePrefix = "SINH";
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			get
			{
				return ( "SINH" );
			}
		}

		protected override double PerformOneFieldCalculation ( double a_dField )
		{
			// Sinh(0) is 0. Values grow quickly, and Math.Sinh(1000) returns positive infinity.
			return ( Math.Sinh ( a_dField ) );
		}
	}
}
