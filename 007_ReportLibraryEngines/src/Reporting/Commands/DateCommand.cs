namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// An edit field holding a date; its drop-down is a calendar.
    /// </summary>
    public class DateCommand : EditCommand
    {
        public DateCommand()
        {
            ComboBoxMode = ComboBoxModes.CalendarLink;
        }
    }
}
