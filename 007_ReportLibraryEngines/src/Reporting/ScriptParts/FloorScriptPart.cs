/*
 * Implements the FLOOR script function, which rounds its one numeric field down. The FLOOR prefix
 * is set both in the constructor field and in the overriding property.
 */
#region

using System;

using eldefen.Common.Library;

#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class FloorScriptPart : ReportLibrary.Engines.Reporting.ScriptParts.OneFieldBaseScriptPart
	{
		public FloorScriptPart ( )
		{
			m_UnparseHelperAutoNamePrefix = "FLOOR";
		}

		protected override string UnParseHelperAutoNamePrefix
		{
			get
			{
				return ( "FLOOR" );
			}
		}

		protected override double PerformOneFieldCalculation ( double a_dField )
		{
			// Rounding goes toward negative infinity, so 2.7 gives 2 and -2.5 gives -3.
			return ( Math.Floor ( a_dField ) );
		}
	}
}
