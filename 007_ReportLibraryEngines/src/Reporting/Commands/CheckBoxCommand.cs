namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// A check box field: its value is checked or not.
    /// </summary>
    public class CheckBoxCommand : CheckBoxRadioButtonBaseCommand
    {
    }
}
