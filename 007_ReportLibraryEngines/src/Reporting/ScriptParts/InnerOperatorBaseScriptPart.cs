using System;
using System.Text;
using aUI_Singletons;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public partial class InnerOperatorBaseScriptPart : ScriptPart
	{
		#region Properties

		protected virtual String OperationSymbol
		{
			get { return (null); }
		}
		
		#endregion
		
		#region Methods

        /// <summary>
        /// Leaves a_sbValue unchanged and returns false.
        /// </summary>
        public override Boolean UnParseHelper(StringBuilder a_sbValue)
		{
			return (false);
		}
		
		#endregion
    }
}
