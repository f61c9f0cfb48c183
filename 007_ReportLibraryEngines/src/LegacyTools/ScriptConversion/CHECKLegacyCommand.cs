#region Namespaces.


using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Utilities;
#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
	/// <summary>
	/// A base script legacy field command 
	/// </summary>
	public class CHECKLegacyCommand : LegacyFieldCommandBase
	{
		/// <summary>
		/// The field text mode suported by this command. This should not be used. Only
		/// supported text modes should be added to field commands.
		/// </summary>
		/// <value>
		/// The field text mode.
		/// </value>
		public override FieldTextModes FieldTextMode
		{
			// Always NotAllowed, so this command accepts no field text mode.
			get { return FieldTextModes.NotAllowed; }
		}

		public CHECKLegacyCommand() : base() {}

	}
}
