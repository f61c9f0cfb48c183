namespace ReportLibrary.Utilities
{
    /// <summary>
    /// The report sections a print run includes (006's PrintManager turns them off for PDF options and bulk printing).
    /// </summary>
    public partial class SystemSetting
    {
        public bool ShowInvoice { get; set; } = true;

        public bool ShowOrderForm { get; set; } = true;

        public bool ShowWorkFile { get; set; } = true;
    }
}
