/*
 * Implements the plus operator in script expressions. Both operands are evaluated on each call,
 * and their invariant-culture text decides whether to do arithmetic or join text.
 */
using System;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public partial class AddScriptPart : InnerOperatorBaseScriptPart
	{
		#region Properties
		
		protected override String OperationSymbol
		{
			get { return ("+"); }
		}
		
		#endregion
		
		#region Methods

		/// <summary>
		/// Numbers are added; when either side is text that is no number, the two are joined.
		/// </summary>
		protected override Object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			object oLeft = GetLeftHandSide().CalculateValue(a_Navigation);
			object oRight = GetRightHandSide().CalculateValue(a_Navigation);
			double dLeft, dRight;
			System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
			// Null is taken as 0 for this test, so null + "4" gives 4.0 and "2" + "3.5" gives 5.5.
			// "2" + "a" falls through and gives "2a".
			if (double.TryParse(Convert.ToString(oLeft ?? 0, ci), System.Globalization.NumberStyles.Float, ci, out dLeft)
				&& double.TryParse(Convert.ToString(oRight ?? 0, ci), System.Globalization.NumberStyles.Float, ci, out dRight))
				return (dLeft + dRight);
			// Null turns into empty text here.
			return (Convert.ToString(oLeft, ci) + Convert.ToString(oRight, ci));
		}

		#endregion
    }
}
