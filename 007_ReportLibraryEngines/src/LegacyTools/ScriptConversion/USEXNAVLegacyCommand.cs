using System.Windows.Forms;

using ReportLibrary.Engines.Reporting.ScriptHelpers;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting;

using ReportLibrary.Engines.FileFormats.XmlOrderedTrees;
using ReportLibrary.Engines.FileFormats.XmlOrderedTrees.Collections;
using ReportLibrary.Engines.FileFormats.XmlOrderedTrees.Constants;
using ReportLibrary.Engines.FileFormats.XmlOrderedTrees.FactoriesAndCollections;
using ReportLibrary.Engines.FileFormats.XmlOrderedTrees.Interfaces;


namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    /// <summary>
    /// Adds no behaviour of its own; everything, including which sub-commands it accepts, comes
    /// from LegacyCommand.
    /// </summary>
    internal class USEXNAVLegacyCommand : LegacyCommand
    {
        public USEXNAVLegacyCommand()
            : base()
        {
        }
    } //end USEXNAVLegacyCommand
} //end namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
