using System;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public partial class AddScriptPart : InnerOperatorBaseScriptPart
	{
		#region Properties
		
		protected override String OperationSymbol
		{
			get { return (null); }
		}
		
		#endregion
		
		#region Methods

		/// <summary>
		/// a_Navigation is not read here, and the result is the same for any call.
		/// </summary>
		protected override Object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			return (null);
		}

		#endregion
    }
}
