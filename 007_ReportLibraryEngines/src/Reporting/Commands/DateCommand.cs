namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// An edit field holding a date.
    /// </summary>
    public class DateCommand : EditCommand
    {
    }
}
