using System.IO;

namespace eldefen.Appraisal.Report
{
    public partial class alaReport
    {
        /// <summary>The folder of a report's preview: beside the report file, named after it.</summary>
        public static string GetReportPreviewFolderPath(alaReport report)
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(report.FilePath)), Path.GetFileNameWithoutExtension(report.FilePath) + ".Preview");
        }

        /// <summary>Creates a report's preview folder.</summary>
        public static void CreateReportPreviewFolder(alaReport report, string strReportPreviewDir)
        {
            Directory.CreateDirectory(strReportPreviewDir);
        }
    }
}
