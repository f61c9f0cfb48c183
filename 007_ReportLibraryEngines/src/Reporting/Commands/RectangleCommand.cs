namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// A box on a page (drawn with the graphic command's line and fill colours); it holds only
    /// text fields.
    /// </summary>
    public class RectangleCommand : BaseGraphicCommand
    {
    }
}
