namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// An automatic calculation held by the report's Calculations node.
    /// </summary>
    public class AutoMathCommand : CalcCommand
    {
    }
}
