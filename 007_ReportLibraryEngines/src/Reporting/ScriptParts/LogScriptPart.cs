/*
 * Implements the LOG script function, which takes the natural logarithm of its one numeric field.
 */
#region

using System;

using eldefen.Common.Library;

#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class LogScriptPart : ReportLibrary.Engines.Reporting.ScriptParts.OneFieldBaseScriptPart
	{
		public LogScriptPart ( )
		{
			m_UnparseHelperAutoNamePrefix = "LOG";
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			get
			{
				return ( "LOG" );
			}
		}

		protected override double PerformOneFieldCalculation ( double a_dField )
		{
			// An input exactly equal to Math.E returns 1 directly. Otherwise Math.Log gives 0 for
			// 1, negative infinity for 0 and NaN for negatives.
			if ( a_dField == Math.E )
				return ( 1 );
			else
				return ( Math.Log ( a_dField ) );
		}
	}
}
