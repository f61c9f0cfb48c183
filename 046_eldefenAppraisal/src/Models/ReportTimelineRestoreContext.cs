/*
 * Bundles a report description, a timeline snapshot and two paths into one settable object, with
 * no behavior.
 */
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Models
{
    public partial class ReportTimelineRestoreContext
    {
        public string ReportDescription { get; set; }
        public ReportTimelineSnapshot ReportTimelineSnapshot { get; set; }
        public string SelectedReportFilePath { get; set; }
        public string TempOpenTimelineFolderPath { get; set; }
    }

}
