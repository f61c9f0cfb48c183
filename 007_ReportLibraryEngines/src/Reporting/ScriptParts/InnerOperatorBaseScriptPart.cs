/*
 * Serves as the base for binary script operators. Subclasses supply the symbol, and unparsing
 * writes both operands around it with single spaces, as in a + b.
 */
using System;
using System.Text;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public partial class InnerOperatorBaseScriptPart : ScriptPart
	{
		#region Properties

		/// <summary>
		/// Null in this base, and appending null adds nothing, which leaves two spaces between the
		/// operands.
		/// </summary>
		protected virtual String OperationSymbol
		{
			get { return (null); }
		}
		
		#endregion
		
		#region Methods

        /// <summary>
        /// Writes "left symbol right"; false when the operator has no operands.
        /// </summary>
        public override Boolean UnParseHelper(StringBuilder a_sbValue)
		{
			if (GetSubScriptPartCount() == 0)
				return (false);
			GetLeftHandSide().UnParseHelper(a_sbValue);
			a_sbValue.Append(' ').Append(OperationSymbol).Append(' ');
			GetRightHandSide().UnParseHelper(a_sbValue);
			return (true);
		}
		
		#endregion
    }
}
