/*
 * Defines the BEGIN legacy command as one that accepts neither options nor nested sub-commands of
 * any type.
 */
namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
	public partial class BEGINLegacyCommand : LegacyCommand
	{
		#region Properties

		public override bool CanHaveOptions
		{
			get { return false; }
		}

		#endregion
		
		#region Methods

		public override bool AllowSubLegacyCommand(LegacyCommand.CommandTypes a_CommandType)
		{
			return (false);
		}
		
		#endregion
    }
}
