namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// One case of a switch node: its sub commands run when the switch value equals Value.
    /// </summary>
    public class CaseCommand : ProgrammingCommand
    {
        public object Value { get; set; }
    }
}
