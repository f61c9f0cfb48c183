namespace ReportLibrary.Engines.Rendering
{
    /// <summary>A printer pages are rendered to, by its name.</summary>
    public class PrinterDevice
    {
        public PrinterDevice(string a_strPrinterName)
        {
            PrinterName = a_strPrinterName;
        }

        public string PrinterName { get; private set; }
    }
}
