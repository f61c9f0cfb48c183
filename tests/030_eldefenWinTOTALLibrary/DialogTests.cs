/*
 * Opens a generated two-page report and drives the save, search-and-replace, sign and attachments
 * dialogs through their modal loops, then reopens the written file to check what was saved.
 * ShowDialog blocks, so every action is queued first: WhenShown runs a callback 300 ms after the
 * form's Shown event. PressOkOn and PickFileIn poll the open forms for a box by its caption and
 * click a button once it appears, so they must be armed before the click or call that opens that
 * box. Each instance gets its own temporary folder and a CoreSettingsFolder, and Dispose releases
 * both.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Appraisal.MobileSync;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using eldefen.WinTOTAL.Library;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>030's dialogs on a report opened through 046's alaReport (007's test forms, a fresh settings folder).</summary>
    [Collection("WinForms")]
    public partial class WinTotalDialogTests : IDisposable
    {
        /// <summary>
        /// CodeBase is a URI, so it goes through Uri.LocalPath to become a file path before the
        /// Data folder beside the test assembly is joined on.
        /// </summary>
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(WinTotalDialogTests).Assembly.CodeBase).LocalPath), "Data");

        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t030_" + Guid.NewGuid().ToString("N"));

        public WinTotalDialogTests() { Directory.CreateDirectory(m_dir); }

        public void Dispose()
        {
            m_folder.Dispose();
            // An IOException is swallowed so that a leftover open file does not turn cleanup into
            // a failure.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match; First throws when none exists,
            // and the cast throws when the control is of another type.
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>Runs action on the form once its modal loop has run a while (the folder tree fills through the queue).</summary>
        static void WhenShown(Form form, Action action)
        {
            // The timer starts only from Shown, so the action runs inside the dialog's modal loop
            // once the form is up, after a 300 ms wait.
            form.Shown += (s, e) =>
            {
                var timer = new Timer { Interval = 300 };
                // The timer is stopped and disposed before action runs, so the action runs once
                // even when it pumps messages or opens further dialogs.
                timer.Tick += (s2, e2) => { timer.Stop(); timer.Dispose(); action(); };
                timer.Start();
            };
        }

        [Fact]
        public void AReportIsSavedUnderANewName_AndAnEmptyNameIsRefused()
        {
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Notes\">kitchen remodel</FIELD>");
            string work = Path.Combine(m_dir, "WorkFiles");
            Directory.CreateDirectory(work);
            using (var server = new MobileSyncServer.Server(0, MobileSyncServer.Server.SeedDataDirectory))
            {
                server.Start();
                // The generated Settings class is reached by reflection, through its static
                // Default instance, so the sync web service setting can point at the local server
                // before the MobileSyncManager below is built.
                var settings = (ApplicationSettingsBase)typeof(MobileSyncManager).Assembly
                    .GetType("eldefen.Appraisal.MobileSync.Properties.Settings").GetProperty("Default").GetValue(null);
                settings["eldefen_Appraisal_Common_MobileSync_wsSync_MobileSync"] = server.MobileSyncUrl;
                var sm = new SettingsManager(ProductInfo.Applications.DaVinci);
                // Both folders point at work, which is why the dialog's SelectedFolderPath is
                // expected to equal it.
                sm.CommonSettings.PrivateWorkFilesDir = work;
                sm.UserSettings.CurrPubDocsDir = work;
                sm.MobileSyncManager = new MobileSyncManager(ProductInfo.Applications.DaVinci, m_dir);

                using (var report = new alaReport(FormsDir))
                {
                    Assert.True(report.Open(file));
                    string target;
                    using (var dlg = new frmSaveReport(sm))
                    {
                        bool bEmptyRefused = false;
                        WhenShown(dlg, () =>
                        {
                            Button ok = Find<Button>(dlg, "btnOK");
                            TextBox name = Find<TextBox>(dlg, "txtReportDescription");
                            // A valid name comes first, so the checks that follow see the OK
                            // button turn off from text changes, not from its starting state.
                            name.Text = "Smith";
                            name.Text = "   ";
                            // Each step ANDs into the flag: OK disabled for whitespace only,
                            // disabled for empty text, and a click on it leaves the dialog open.
                            bEmptyRefused = !ok.Enabled;
                            name.Text = "";
                            bEmptyRefused &= !ok.Enabled;
                            // Clicked while the name is empty; the dialog must stay visible for
                            // the flag to remain true.
                            ok.PerformClick();
                            bEmptyRefused &= dlg.Visible;
                            name.Text = "Smith 2";
                            ok.PerformClick();
                        });
                        Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                        Assert.True(bEmptyRefused);
                        Assert.Equal(work, dlg.SelectedFolderPath);

                        // The target is built from the dialog's folder and name plus ".zip", which
                        // is the path the reopen below expects for the second name.
                        target = Path.Combine(dlg.SelectedFolderPath, dlg.ReportDescription + ".zip");
                    }
                    // Changed after the dialog closes, so finding the new text on reopen shows the
                    // save wrote the current field values.
                    report.ReportEngine.SetFieldText("Notes", "kitchen and bath remodel");
                    var request = new SaveReportRequest(alaReport.SaveOptions.None, target);
                    // BeginSave does not wait; WaitOnSave blocks for up to a minute, and a null
                    // SaveException means the request recorded no failure.
                    report.BeginSave(request);
                    Assert.True(report.WaitOnSave(TimeSpan.FromMinutes(1)));
                    Assert.Null(request.SaveException);
                }
            }

            using (var saved = new alaReport(FormsDir))
            {
                Assert.True(saved.Open(Path.Combine(work, "Smith 2.zip")));
                Assert.Equal("kitchen and bath remodel", saved.GetFieldByNameValue("Notes"));
            }
        }

        /// <summary>Presses OK (or the button given) on the message box with this caption once it shows.</summary>
        static void PressOkOn(string caption, string button = "OK")
        {
            // Polls every 100 ms and keeps polling until a visible form with exactly this caption
            // exists, then clicks the first button whose text matches.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible);
                if (box == null)
                    return;
                timer.Stop();
                timer.Dispose();
                box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void AWordIsFoundAndReplacedAcrossTheReport()
        {
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm",
                "<FIELD NAME=\"Price\">kitchen</FIELD><FIELD NAME=\"Quantity\">no match</FIELD><FIELD NAME=\"Notes\">kitchen remodel, kitchen floor</FIELD>");
            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                string heading = null, secondPage = null, replaced = null;
                using (var dlg = new frmSearchReplace(report, new SettingsManager(ProductInfo.Applications.DaVinci).UserSettings))
                {
                    WhenShown(dlg, () =>
                    {
                        Find<TextBox>(dlg, "txtFind").Text = "kitchen";
                        Find<TextBox>(dlg, "txtReplace").Text = "galley";
                        Find<Button>(dlg, "btnFindNext").PerformClick();
                        // The heading is read straight after each Find Next, before the next
                        // search replaces it.
                        heading = Find<Label>(dlg, "lblHeading").Text;
                        // A word only on the second page is found there.
                        Find<TextBox>(dlg, "txtFind").Text = "floor";
                        Find<Button>(dlg, "btnFindNext").PerformClick();
                        secondPage = Find<Label>(dlg, "lblHeading").Text;
                        Find<TextBox>(dlg, "txtFind").Text = "kitchen";
                        // Armed before the click because Replace All shows this box and
                        // PerformClick does not return until the box is answered.
                        PressOkOn("Replace All");
                        Find<Button>(dlg, "btnReplaceAll").PerformClick();
                        replaced = Find<Label>(dlg, "lblHeading").Text;
                        dlg.Close();
                    });
                    dlg.ShowDialog();
                }
                // The search starts on the report's first page.
                Assert.EndsWith("found on form TwoPageForm, page 1.", heading);
                Assert.EndsWith("found on form TwoPageForm, page 2.", secondPage);
                // Replace All asks about the matches it counted: one in Price, two in Notes.
                Assert.EndsWith("All 3 occurances replaced.", replaced);
                // Saved, then reopened below, so the replacements are checked in the written file
                // and not only in memory.
                report.Save(alaReport.SaveOptions.None);
            }

            using (var saved = new alaReport(FormsDir))
            {
                Assert.True(saved.Open(file));
                Assert.Equal("galley", saved.GetFieldByNameValue("Price"));
                Assert.Equal("galley remodel, galley floor", saved.GetFieldByNameValue("Notes"));
                // A field with no match keeps its text.
                Assert.Equal("no match", saved.GetFieldByNameValue("Quantity"));
            }
        }

        [Fact]
        public void AfterReplaceAllInPageScope_ReplaceAllAndFindNextFindNothingMore()
        {
            // Only one field matches, so the first Replace All uses up every match on the page.
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Price\">kitchen</FIELD>");
            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                string replaced = null;
                bool canFindNext = true;
                using (var dlg = new frmSearchReplace(report, new SettingsManager(ProductInfo.Applications.DaVinci).UserSettings))
                {
                    WhenShown(dlg, () =>
                    {
                        Find<TextBox>(dlg, "txtFind").Text = "kitchen";
                        Find<TextBox>(dlg, "txtReplace").Text = "galley";
                        Find<ComboBox>(dlg, "cboLookin").SelectedIndex = 1; // Current Page
                        // Answers the first Replace All; its second click finds nothing and raises
                        // the "No Fields to Change" box armed next.
                        PressOkOn("Replace All");
                        Find<Button>(dlg, "btnReplaceAll").PerformClick();
                        PressOkOn("No Fields to Change");
                        Find<Button>(dlg, "btnReplaceAll").PerformClick();
                        // The heading after the second Replace All reports 0 replacements.
                        replaced = Find<Label>(dlg, "lblHeading").Text;
                        // Find Next, after failing on the page, asks whether to go on; answered
                        // Yes, it still finds nothing, and the button ends up disabled.
                        PressOkOn("Search the rest of the report?", "Yes");
                        Find<Button>(dlg, "btnFindNext").PerformClick();
                        canFindNext = Find<Button>(dlg, "btnFindNext").Enabled;
                        dlg.Close();
                    });
                    dlg.ShowDialog();
                }
                Assert.EndsWith("All 0 occurances replaced.", replaced);
                Assert.False(canFindNext);
            }
        }

            [Fact]
        public void MatchCaseShowsUnticked_AndTheFindIgnoresCase()
        {
            // The field holds "Kitchen" with a capital K, and the search text below is all
            // capitals.
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Price\">Kitchen</FIELD>");
            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                bool ticked = true;
                string heading = null;
                using (var dlg = new frmSearchReplace(report, new SettingsManager(ProductInfo.Applications.DaVinci).UserSettings))
                {
                    WhenShown(dlg, () =>
                    {
                        // Read before anything in the dialog is touched, so it is the state the
                        // dialog opens in.
                        ticked = Find<CheckBox>(dlg, "chkMatchCase").Checked;
                        Find<TextBox>(dlg, "txtFind").Text = "KITCHEN";
                        Find<Button>(dlg, "btnFindNext").PerformClick();
                        heading = Find<Label>(dlg, "lblHeading").Text;
                        dlg.Close();
                    });
                    PressOkOn("Search"); // "Could not find matches."
                    dlg.ShowDialog();
                }
                Assert.False(ticked);
                Assert.EndsWith("found on form TwoPageForm, page 1.", heading);
            }
        }

        [Fact]
        public void TwoPagesAreSigned_AndTheSignatureIsSavedInTheReport()
        {
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Price\">100</FIELD>");
            string ink = Path.Combine(m_dir, "ink.png");
            // A 60 by 20 white PNG with a black bar 50 pixels wide and 4 high, at x 5 to 54 and y
            // 8 to 11, serves as the signature image.
            using (var bmp = new System.Drawing.Bitmap(60, 20))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.White);
                g.FillRectangle(System.Drawing.Brushes.Black, 5, 8, 50, 4);
                bmp.Save(ink, System.Drawing.Imaging.ImageFormat.Png);
            }
            var sm = new SettingsManager(ProductInfo.Applications.DaVinci);
            // The signature settings go on the user settings that are handed to the dialog, which
            // signs with them.
            AppraiserCitation citation = sm.UserSettings.AppraiserCitation;
            citation.AppraiserName = "Jane Morrow";
            citation.AppraiserSignatureFilename = ink;
            citation.AppraiserSignatureStatus = SignStatus.Live;
            string shownDate = null;

            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                var info = new SignatureInfo();
                using (var dlg = new frmSign(sm.ApplicationSettings, sm.CommonSettings, sm.UserSettings, new eldefen.Appraisal.Contacts.ContactManager(sm), info, report))
                {
                    WhenShown(dlg, () =>
                    {
                        var grid = dlg.Controls.Find("FormsGrid", true).OfType<eldefen.Appraisal.BusinessUI.Controls.FormsGrid>().First();
                        // One row per page of the two-page form.
                        Assert.Equal(2, grid.Rows.Count);
                        Find<Button>(dlg, "btnOK").PerformClick(); // nothing marked: refused, stays open
                        foreach (DataGridViewRow row in grid.Rows)
                            row.Cells[(int)eldefen.Appraisal.BusinessUI.Controls.CommonGridColumns.CheckBox].Value = true;
                        Find<TextBox>(dlg, "txtPassword").Text = "seal";
                        Find<CheckBox>(dlg, "chkInsertDate").Checked = true; // the date shown, unchanged
                        // Taken in short date form, so it can be compared with the SignDate read
                        // back from the saved report.
                        shownDate = Find<DateTimePicker>(dlg, "dateTimePicker1").Value.ToShortDateString();
                        Find<Button>(dlg, "btnOK").PerformClick();
                    });
                    // Armed before ShowDialog; the timer stays running until a box captioned "Sign
                    // Report" shows, then clicks OK on it.
                    PressOkOn("Sign Report");
                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                    // The dialog has filled info with the pages chosen; Sign applies it with the
                    // dialog's signature and seal images.
                    report.Sign(info, dlg._SignatureImage, dlg._SealImage, false);
                }
            }

            using (var saved = new alaReport(FormsDir))
            {
                Assert.True(saved.Open(file));
                SignatureInfo signed = saved.GetSignatureInfo();
                Assert.Equal(2, signed.Count);
                Assert.True(signed.IsPageSigned("TwoPageForm#1", "TwoPageForm") && signed.IsPageSigned("TwoPageForm#2", "TwoPageForm"));
                Assert.Equal("Jane Morrow", ((SignatureInfoColumn)signed[0]).Signer);
                Assert.True(((SignatureInfoColumn)signed[0]).InsertDate);
                Assert.Equal(shownDate, ((SignatureInfoColumn)signed[0]).SignDate);
                // The signature's file name is relative to the folder of the report's source data
                // file.
                string sig = Path.Combine(Path.GetDirectoryName(saved.Data.SourceDataFile), saved.Data.Signatures[0].FileName);
                using (var img = new System.Drawing.Bitmap(sig))
                    Assert.Equal(System.Drawing.Color.Black.ToArgb(), img.GetPixel(168, 76).ToArgb());
            }
        }
            /// <summary>Picks the file in the open-file dialog with this title once it shows.</summary>
        static void PickFileIn(string title, string file)
        {
            // Polls every 200 ms until a visible form with this title shows, then stops.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
                if (dlg == null)
                    return;
                timer.Stop();
                timer.Dispose();
                // Declared null first so the lambda can call itself; it yields every control under
                // the form, at any depth.
                Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                // The editable combo box, the first with DropDown style, takes the file path as
                // text.
                all(dlg).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                // The & mnemonic marker is stripped, so "&Open" and "Open" both match.
                all(dlg).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void AFileIsAttachedToTheReport_AndListed()
        {
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Price\">100</FIELD>");
            string notes = Path.Combine(m_dir, "inspection notes.txt");
            // The text is 18 characters long, which the attachment grid shows as "18 bytes".
            File.WriteAllText(notes, "roof replaced 2019");
            var sm = new SettingsManager(ProductInfo.Applications.DaVinci);
            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                using (var dlg = new frmReportAttachments(report, sm))
                {
                    WhenShown(dlg, () =>
                    {
                        // Armed before btnAdd is clicked, because that click opens the file dialog
                        // and waits for it.
                        PickFileIn("Attach a file to the report", notes);
                        Find<Button>(dlg, "btnAdd").PerformClick();
                        dlg.Close();
                    });
                    dlg.ShowDialog();
                    // HasChanges is true once a file has been added, even though the dialog was
                    // closed without OK.
                    Assert.True(dlg.HasChanges);
                }
                report.Save(alaReport.SaveOptions.None);
            }

            using (var saved = new alaReport(FormsDir))
            {
                Assert.True(saved.Open(file));
                // Not shown: the grid is read as the dialog's constructor fills it from the
                // reopened report.
                using (var dlg = new frmReportAttachments(saved, sm))
                {
                    DataGridView grid = Find<DataGridView>(dlg, "dgReportAttachments");
                    Assert.Equal(new[] { "inspection notes.txt" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColName"].Value));
                    Assert.Equal("18 bytes", grid.Rows[0].Cells["ColSize"].Value);
                }
                // The third element of the first attachment entry is a path the attached file's
                // text can be read from.
                Assert.Equal("roof replaced 2019", File.ReadAllText(saved.AttachmentManager.AttachmentsDescriptor[0][2]));
            }
        }
    }
}
