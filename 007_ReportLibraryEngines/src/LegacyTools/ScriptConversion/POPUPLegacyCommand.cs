/*
 * Legacy field command POPUP that never accepts nested legacy commands, whatever type is offered.
 */
using System.Windows.Forms;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public class POPUPLegacyCommand : LegacyFieldCommandBase
    {
        public POPUPLegacyCommand()
            : base()
        {
        }
        /// <summary>
        /// Returns false for every command type, so nothing can be nested under this command.
        /// </summary>
        public override bool AllowSubLegacyCommand(LegacyCommand.CommandTypes a_CommandType)
        {
            return false;
        }

    }//end POPUPLegacyCommand class
}//end namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
