/*
 * Declares the RADIO legacy field command, whose FieldTextMode always reports that field text is
 * not allowed.
 */
#region


#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
	public class RADIOLegacyCommand : LegacyFieldCommandBase
	{
		public RADIOLegacyCommand ( )
		{
		}

		public override LegacyFieldCommandBase.FieldTextModes FieldTextMode
		{
			get
			{
				return ( LegacyFieldCommandBase.FieldTextModes.NotAllowed );
			}
		}
	}
}
