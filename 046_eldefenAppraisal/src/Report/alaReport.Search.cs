using ReportLibrary.Engines.Reporting;

namespace eldefen.Appraisal.Report
{
    public partial class alaReport
    {
        /// <summary>True while the report is shown in print preview (set by the window that shows it).</summary>
        public bool IsPrintPreview { get; set; }

        /// <summary>The engine holding the report being edited.</summary>
        public ReportEngine GetLiveReport()
        {
            return m_oEngine;
        }

        /// <summary>The engine the print preview shows: the report has one engine, so the preview shows the same forms.</summary>
        public ReportEngine GetPrintReport()
        {
            return m_oEngine;
        }
    }
}
