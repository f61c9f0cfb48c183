using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;

using eldefen.Appraisal.Reviewer;
using eldefen.Common.Library;
using eldefen.Mercury.DeliveryPlugin.StockPages;
using ReviewResults = global::Mercury.Review.ReviewResults;
using ReviewXmlParser = global::Mercury.Review.ReviewXmlParser;

namespace eldefen.Mercury.Library
{
    /// <summary>The delivery's review switches and counts, shared by the E&amp;O pages.</summary>
    public static class TotalProperties
    {
        public static bool ApplyMod5050Overrides { get; set; }

        /// <summary>0: not asked; 1: no override requested; 2: an override of the review's errors requested.</summary>
        public static int OverrideReviewResult { get; set; }

        /// <summary>The review errors an override can be requested on (those the last review found).</summary>
        public static int QuantityOrderableReviewResults { get; set; }
    }

}

namespace eldefen.Mercury.Library.Mercury30
{
    public static class AppPaths
    {
        /// <summary>The review rule file the reviewer runs (the WinTOTAL user setting REVIEWRULEFILE, as 008 reads it).</summary>
        public static string InvokeFilePath
        {
            get { return SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL).UserSettings.ReviewRuleFile; }
        }

        /// <summary>The form files the report is opened with: Forms beside the program unless set.</summary>
        public static string FormsPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Forms");
    }

    /// <summary>The review engine's results in the forms the delivery sends: the results XML and the review package (XRV).</summary>
    public static class TotalReviewEngine
    {
        public static byte[] GetReviewResultsXmlBytes(ReviewResults results)
        {
            return Encoding.UTF8.GetBytes(ReviewXmlParser.WriteXml(results, null, null, ""));
        }

        public static class DetectReviewRule5050
        {
            /// <summary>The order's review rule 5050 (a REVIEWRULE element with ID 5050), or null when the order has none.</summary>
            public static XmlNode RunDetectReviewRule5050(System.Xml.XmlDocument order, System.Xml.XmlDocument report)
            {
                return order.SelectSingleNode("//REVIEWRULE[@ID='5050']");
            }
        }
    }

    public static class ReviewPackageExtensions
    {
        /// <summary>
        /// The review package (XRV) of review results XML: a zip of Contents.xml (the report's GUID and whether the
        /// review found errors) and Review.xml.
        /// </summary>
        public static byte[] CreateXrv(this byte[] reviewXml, Guid reportGuid)
        {
            ReviewResults results = ReviewXmlParser.ReadXml(Encoding.UTF8.GetString(reviewXml).Trim('\uFEFF', '\r', '\n'));
            string strContents = "<CONTENTS HasError=\"" + (results.ErrorCount > 0 ? "true" : "false") + "\" ReportGuid=\"" + reportGuid + "\" />";
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    using (Stream entry = zip.CreateEntry("Contents.xml").Open())
                        entry.Write(Encoding.UTF8.GetBytes(strContents), 0, Encoding.UTF8.GetByteCount(strContents));
                    using (Stream entry = zip.CreateEntry("Review.xml").Open())
                        entry.Write(reviewXml, 0, reviewXml.Length);
                }
                return stream.ToArray();
            }
        }

        /// <summary>Drops the advisory findings (those the rules mark excluded) so the results hold what the report must answer.</summary>
        public static void ResolveAdvisoryOutcomes(this ReviewResults results)
        {
            results.RemoveReviewErrors(e => e.ExcludedError);
        }
    }

    /// <summary>
    /// Runs the report's review for a delivery: the report XML is opened as a report package in 046's alaReport
    /// (with the forms of AppPaths.FormsPath) and 008's ReviewEngine runs the rule file on it.
    /// </summary>
    public class EoAppraisalReviewRunner : IDisposable
    {
        private readonly string m_strReportXml;
        private readonly string m_strRuleFile;
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "eo" + Guid.NewGuid().ToString("N"));

        public EoAppraisalReviewRunner(int nProductItemId, string strOrderXml, string strReportXml, bool bLegacy, string strProductCode, string strRuleFile)
        {
            m_strReportXml = strReportXml;
            m_strRuleFile = strRuleFile;
        }

        /// <summary>The review's findings; a rule file that does not compile throws.</summary>
        public ReviewResults Run()
        {
            Directory.CreateDirectory(m_strDir);
            string strPackage = Path.Combine(m_strDir, "Report.zip");
            using (ZipArchive zip = ZipFile.Open(strPackage, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("Report.xml").Open()))
                writer.Write(m_strReportXml);
            using (eldefen.Appraisal.Report.alaReport report = new eldefen.Appraisal.Report.alaReport(AppPaths.FormsPath))
            {
                if (!report.Open(strPackage, true, true))
                    throw new InvalidOperationException("The report's forms are not in " + AppPaths.FormsPath + ".");
                ReviewEngine engine = new ReviewEngine(report, m_strRuleFile);
                engine.RunReview();
                if (engine.CompileErrors.Count > 0)
                    throw new InvalidOperationException("The review rules do not compile: " + String.Join("; ", engine.CompileErrors));
                // the findings as the review XML gives them (its types in the results' upper-case form)
                List<ReviewError> errors = engine.ReviewErrors.Cast<ReviewError>().ToList();
                foreach (ReviewError error in errors)
                {
                    // a finding as results XML holds it: its text is the rule's result
                    error.Result = error.Result ?? error.Text;
                    error.Comments = error.Comments ?? "";
                }
                string strXml = ReviewXmlParser.WriteXml(new ReviewResults(errors, (string)null), null, null, "");
                ReviewResults results = ReviewXmlParser.ReadXml(strXml.Trim('\uFEFF', '\r', '\n'));
                results.ReviewXml = strXml;
                return results;
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(m_strDir, true); } catch (IOException) { }
        }
    }
}

namespace eldefen.Reports
{
    /// <summary>A style sheet transformation of the review that failed.</summary>
    public class AlphaXsltException : Exception
    {
        public AlphaXsltException(string strMessage, Exception inner) : base(strMessage, inner) { }
    }
}
