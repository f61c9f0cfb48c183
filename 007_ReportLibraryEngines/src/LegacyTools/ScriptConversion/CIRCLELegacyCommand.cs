#region Namespaces.


using ReportLibrary.Engines.Reporting.Commands;
#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
	/// <summary>
	/// The legacy CIRCLE field command
	/// </summary>
	public class CIRCLELegacyCommand : LegacyFieldCommandBase
	{

		/// <summary>
		/// Adds no behaviour beyond LegacyFieldCommandBase.
		/// </summary>
		public CIRCLELegacyCommand() : base() {}
	}
}
