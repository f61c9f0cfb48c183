#region Namespaces.

using System;

using ReportLibrary.Engines.Reporting.Commands;
#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
	/// <summary>
	/// The legacy CALCULATIONS command
	/// </summary>
	public class CALCULATIONSLegacyCommand : LegacyCommand
	{
		#region Constructors.

		public CALCULATIONSLegacyCommand() : base() { }
		#endregion

		#region Public methods.

		/// <summary>
		/// Returns true of the specified subcommand on a legacy command
		/// is allowed in a field.
		/// </summary>
		/// <param name="a_CommandType">Type of the command.</param>
		/// <returns></returns>
		public override Boolean AllowSubLegacyCommand(CommandTypes a_CommandType)
		{
			// Rejects every subcommand type, whatever a_CommandType is.
			return false;
		}
		#endregion
	}
}
