/*
 * Makes SALESGRID reports with a subject and two comparables and applies the Suburban adjustment
 * set from a temporary set folder. The set is applied once through frmAdjustmentDlg, followed by a
 * save and reopen, and once through ApplyAdjustmentSet directly. Each adjustment is (subject −
 * comparable) × rate, written with its sign and thousands separators; equal values leave the field
 * empty, and a value that is no number leaves the existing adjustment. The static
 * AdjustmentSetDirectory is saved when each test starts and restored in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Appraisal.Report;
using eldefen.WinTOTAL.Library;
using ReportLibrary.Engines.Rendering;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>030's frmAdjustmentDlg applies an adjustment set (046's AutoAdjusterItem rows) to a report's comparables.</summary>
    [Collection("WinForms")]
    public class AdjustmentSetTests : IDisposable
    {
        /// <summary>
        /// The Data folder beside the test assembly holds the form definitions that alaReport
        /// loads.
        /// </summary>
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(AdjustmentSetTests).Assembly.CodeBase).LocalPath), "Data");

        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t030a_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at construction so that Dispose can put the shared static back for later tests.
        /// </summary>
        readonly string m_oldSets = ReportPageView.AdjustmentSetDirectory;

        public AdjustmentSetTests()
        {
            Directory.CreateDirectory(m_dir);
            ReportPageView.AdjustmentSetDirectory = Path.Combine(m_dir, "Sets");
            Directory.CreateDirectory(ReportPageView.AdjustmentSetDirectory);
            // The set has two items, GLA at 45 and Bedrooms at 5000, and the dialog lists it by
            // its file name without the extension.
            File.WriteAllText(Path.Combine(ReportPageView.AdjustmentSetDirectory, "Suburban.xml"),
                "<ADJUSTMENTSET OWNER=\"someone\"><ITEM FIELD=\"GLA\" RATE=\"45\"/><ITEM FIELD=\"Bedrooms\" RATE=\"5000\"/></ADJUSTMENTSET>");
        }

        public void Dispose()
        {
            ReportPageView.AdjustmentSetDirectory = m_oldSets;
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The subject has 1,850 GLA and 3 bedrooms. Comparable 2 starts with adjustments of +900
        /// and +1,000, so the tests can see which ones the set replaces.
        /// </summary>
        static string Grid(string gla1, string gla2, string beds2)
        {
            return "<FIELD NAME=\"GLA\">1,850</FIELD><FIELD NAME=\"Bedrooms\">3</FIELD>" +
                "<FIELD NAME=\"Comp1 GLA\">" + gla1 + "</FIELD><FIELD NAME=\"Comp1 Bedrooms\">4</FIELD>" +
                "<FIELD NAME=\"Comp2 GLA\">" + gla2 + "</FIELD><FIELD NAME=\"Comp2 Bedrooms\">" + beds2 + "</FIELD>" +
                "<FIELD NAME=\"Comp2 Adj GLA\">+900</FIELD><FIELD NAME=\"Comp2 Adj Bedrooms\">+1,000</FIELD>";
        }

        [Fact]
        public void ASetPickedInTheDialogIsAppliedToTheComparables_AndSavedWithTheReport()
        {
            string file = AlaReportTests.MakeReport(m_dir, "SALESGRID", Grid("1,700", "2,000", "2"));
            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                object listed = null;
                using (var dlg = new frmAdjustmentDlg(report, false))
                {
                    // ShowDialog blocks, so the Shown handler reads the first set listed in the
                    // grid and clicks OK, which ends the dialog.
                    dlg.Shown += (s, e) =>
                    {
                        listed = ((DataGridView)dlg.Controls.Find("dgAdjustments", true).First()).Rows[0].Cells[0].Value;
                        ((Button)dlg.Controls.Find("btnOK", true).First()).PerformClick();
                    };
                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                }
                Assert.Equal("Suburban", listed);
                // The report is saved and then reopened in a new alaReport, which shows that the
                // adjustments were written to the file.
                report.Save(alaReport.SaveOptions.None);
            }
            using (var saved = new alaReport(FormsDir))
            {
                Assert.True(saved.Open(file));
                // (subject - comparable) x rate: (1850 - 1700) x 45, (3 - 4) x 5000; (1850 - 2000) x 45, (3 - 2) x 5000.
                Assert.Equal("+6,750", saved.GetFieldByNameValue("Comp1 Adj GLA"));
                Assert.Equal("-5,000", saved.GetFieldByNameValue("Comp1 Adj Bedrooms"));
                Assert.Equal("-6,750", saved.GetFieldByNameValue("Comp2 Adj GLA"));
                Assert.Equal("+5,000", saved.GetFieldByNameValue("Comp2 Adj Bedrooms"));
                // The grid has no Comp3 values, so its adjustment stays empty.
                Assert.Equal("", saved.GetFieldByNameValue("Comp3 Adj GLA"));
            }
        }

        [Fact]
        public void AnEqualFeatureGetsNoAdjustment_AndOneWithoutANumberIsLeftAsItWas()
        {
            // Comparable 2's GLA equals the subject's, written without a comma, and its bedrooms
            // are n/a.
            string file = AlaReportTests.MakeReport(m_dir, "SALESGRID", Grid("1,700", "1850", "n/a"));
            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                report.ApplyAdjustmentSet(Path.Combine(ReportPageView.AdjustmentSetDirectory, "Suburban.xml"));
                // 1850 − 1850 = 0 gives an empty field instead of +0, and the +900 that was there
                // is cleared.
                Assert.Equal("", report.GetFieldByNameValue("Comp2 Adj GLA"));
                // n/a is no number, so the +1,000 already in the field stays.
                Assert.Equal("+1,000", report.GetFieldByNameValue("Comp2 Adj Bedrooms"));
                // Comparable 1 is still adjusted as usual: (1850 − 1700) × 45 = 6,750.
                Assert.Equal("+6,750", report.GetFieldByNameValue("Comp1 Adj GLA"));
            }
        }
    }
}
