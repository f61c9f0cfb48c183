using System.Linq;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// What 006's PrintManager reads and sets on the report it prints.
    /// </summary>
    public partial class alaReport
    {
        /// <summary>Set while the report is being written to a PDF (the print manager clears it when it takes the report).</summary>
        public bool AsToPDF { get; set; }

        /// <summary>Set while the report is printed as one of many (bulk printing): no invoice, order form or workfile then.</summary>
        public bool BulkPrintInProgress { get; set; }

        /// <summary>Whether printing the report shows the print dialog first.</summary>
        public bool ShowPrintDialog { get; set; }

        /// <summary>The report's name: the code (FORM ID) of its first form, e.g. FNMA1004; null before a report is opened.</summary>
        public string ReportName
        {
            get { return m_dcForms.Keys.FirstOrDefault(); }
        }

        private ReportPrinterProfile m_oPrinterProfile;

        /// <summary>The scale, margins and page order the report is printed with (main printer and PDF).</summary>
        public ReportPrinterProfile PrinterProfile
        {
            get { return m_oPrinterProfile ?? (m_oPrinterProfile = new ReportPrinterProfile()); }
        }
    }

    /// <summary>
    /// A report's own print values, as the printer profiles keep them (scale and margins in inches, reverse order
    /// True/False, all as text).
    /// </summary>
    public class ReportPrinterProfile
    {
        public string MainScale { get; set; } = "0.0";
        public string MainTopMargin { get; set; } = "0.5";
        public string MainLeftMargin { get; set; } = "0.5";
        public string MainReverseOrder { get; set; } = "False";
        public string PdfScale { get; set; } = "0.0";
        public string PdfTopMargin { get; set; } = "0.5";
        public string PdfLeftMargin { get; set; } = "0.5";
        public string PdfReverseOrder { get; set; } = "False";
    }
}
