namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The older text field node; when added to a page it is wrapped in a GenericEditCommand.
    /// </summary>
    public class TextFieldCommand : EditCommand
    {
    }
}
