/*
 * Declares a legacy box command that adds nothing to LegacyFieldCommandBase; its empty constructor
 * leaves all state to the base class.
 */
#region ".NET Port Crap"
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines;
#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public class BOXLegacyCommand : LegacyFieldCommandBase
    {
        #region CONSTRUCTORS and DESTRUCTORS

        public BOXLegacyCommand()
        {
            
        }

        #endregion
    }
}
