/*
 * Declares USEXNAVLegacyCommand, which adds nothing to LegacyCommand beyond a parameterless
 * constructor that calls the base.
 */
using System.Windows.Forms;

using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting;



namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    internal class USEXNAVLegacyCommand : LegacyCommand
    {
        public USEXNAVLegacyCommand()
            : base()
        {
        }
    } //end USEXNAVLegacyCommand
} //end namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
