namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// A check box field as the track-sum command names it.
    /// </summary>
    public class BoolCommand : CheckBoxCommand
    {
    }
}
