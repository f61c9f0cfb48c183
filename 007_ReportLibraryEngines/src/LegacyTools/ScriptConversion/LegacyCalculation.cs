using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public partial class LegacyCalculation
    {
    }
}
