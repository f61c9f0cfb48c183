/*
 * Builds two reports, one inside a work folder holding ListForm with a Remarks field and one
 * outside it holding TwoPageForm with Notes, then merges the first into the second through the
 * frmMerge dialog. Because ShowDialog runs its own modal loop, a WinForms timer drives the dialog
 * from inside that loop. It presses OK once with no form marked and records the refusal, then
 * marks the first listed form and presses OK again. The test passes the dialog's chosen file,
 * options and form list to Merge.MergeReport, then reopens the target from disk to check that both
 * forms' values are present.
 */
using System.IO;
using System.Windows.Forms;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using eldefen.WinTOTAL.Library;
using Xunit;

namespace eldefen.Tests
{
    public partial class WinTotalDialogTests
    {
        [Fact]
        public void AFormOfASecondReportIsMergedWithItsData_AndOkWithNoFormMarkedIsRefused()
        {
            string work = Path.Combine(m_dir, "WorkFiles");
            Directory.CreateDirectory(work);
            AlaReportTests.MakeReport(work, "ListForm", "<FIELD NAME=\"Remarks\">roof replaced 2019</FIELD>");
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Notes\">kitchen remodel</FIELD>");
            var sm = new SettingsManager(ProductInfo.Applications.DaVinci);
            // Both the private work-files folder and the current public documents folder point at
            // work, and the dialog's chosen file is later expected to be Report.zip inside it.
            sm.CommonSettings.PrivateWorkFilesDir = sm.UserSettings.CurrPubDocsDir = work;

            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                using (var dlg = new frmMerge(sm))
                {
                    // Abort is a value the first OK click must overwrite; the later check expects
                    // None, meaning that click left the dialog open.
                    DialogResult unmarked = DialogResult.Abort;
                    var forms = Find<DataGridView>(dlg, "dgFormsInReport");
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        // Until rows appear, the dialog has not yet listed the source's forms, so
                        // the tick waits for a later one.
                        if (forms.Rows.Count == 0)
                            return; // the source's forms are listed once the folder's report is selected
                        timer.Stop();
                        PressOkOn("Merge");
                        Find<Button>(dlg, "btnOK").PerformClick();
                        unmarked = dlg.DialogResult;
                        // The first cell of the row is set to true, which marks the form, so the
                        // second OK click is expected to close the dialog with OK.
                        forms.Rows[0].Cells[0].Value = true;
                        Find<Button>(dlg, "btnOK").PerformClick();
                    };
                    dlg.Shown += (s, e) => timer.Start();
                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                    Assert.Equal(DialogResult.None, unmarked);
                    Assert.Equal(Path.Combine(work, "Report.zip"), dlg.File);
                    // The merge is expected to return an empty collection.
                    Assert.Empty(Merge.MergeReport(report, dlg.File, dlg.MergeOptions, dlg.MergeFormsList));
                }
            }

            // A fresh alaReport reads the saved file, so these checks see only what the merge
            // wrote to disk.
            using (var merged = new alaReport(FormsDir))
            {
                Assert.True(merged.Open(file));
                Assert.True(merged.ContainsForm("ListForm"));
                Assert.Equal("roof replaced 2019", merged.GetFieldByNameValue("Remarks"));
                Assert.Equal("kitchen remodel", merged.GetFieldByNameValue("Notes"));
            }
        }
    }
}
