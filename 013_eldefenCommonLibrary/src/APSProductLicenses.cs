namespace eldefen.Common.Library.Interop
{
    /// <summary>Product components an APS licence check is made for.</summary>
    public enum APSProductLicenses
    {
        None = 0,
        ReportWriter,
        ReportViewer
    }
}
