namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// A barcode on a page: a text command whose content is printed in the barcode font its
    /// font command names.
    /// </summary>
    public class BarcodeCommand : TextCommand
    {
    }
}
