namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// A field that shows the value of another field; navigation from a primary field skips it.
    /// </summary>
    public class SecondaryFieldCommand : EditCommand
    {
    }
}
