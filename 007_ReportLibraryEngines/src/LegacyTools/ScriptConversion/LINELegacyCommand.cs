/*
 * Declares the LINE legacy command, which only passes its command type to the field command base.
 */
using ReportLibrary.Engines.LegacyTools.DataConversion;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public class LINELegacyCommand : LegacyFieldCommandBase
    {
        public LINELegacyCommand()
            : base(LegacyCommand.CommandTypes.LINE)
        {
        }
    }
}
