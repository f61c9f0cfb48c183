/*
 * Tests the appraisal report timeline: taking snapshots when a report is opened or saved,
 * restoring one, and writing its table of contents to XML. Each test gets a GUID-based m_name. The
 * constructor makes a temporary folder of that name and sets the static
 * ReportTimelineController.SettingsManager with the timeline on and at most ten snapshots. Dispose
 * removes that folder along with the .Timeline and .ztl folders named after it. OpenAndSnapshot
 * zips a one-field Report.xml, opens it, queues a ReportOpened item, takes a snapshot and returns
 * the path of timelinetoc.xml; the first three tests start from it. SaveAndLoadTwice tests only
 * the XML round trip, with no report at all.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using eldefen.Appraisal.Controllers;
using eldefen.Appraisal.Models;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class TimelineTests : IDisposable
    {
        /// <summary>
        /// CodeBase gives the assembly's location as a URI, and LocalPath turns it into a file
        /// path; the Data folder next to the assembly is passed to every alaReport.
        /// </summary>
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(TimelineTests).Assembly.CodeBase).LocalPath), "Data");

        // The timeline folder is named after the report's file, so each test's report has a name of its own.
        readonly string m_name = "tl" + Guid.NewGuid().ToString("N");
        readonly string m_dir;

        public TimelineTests()
        {
            // The report's zip is written directly in m_dir, and its timeline folders are named
            // from m_name in the same temporary folder.
            m_dir = Path.Combine(Path.GetTempPath(), m_name);
            // Report.xml is written into src, so zipping src never picks up the zip, which is
            // written one level up in m_dir.
            Directory.CreateDirectory(Path.Combine(m_dir, "src"));
            var settings = new SettingsManager(ProductInfo.Applications.DaVinci);
            settings.ApplicationSettings.SetValue("UseReportTimeline", "True");
            settings.ApplicationSettings.SetValue("MaximumTimelineSnapshots", "10");
            // The setting is static, so it is set again before each test, before any GetInstance
            // call reads it.
            ReportTimelineController.SettingsManager = settings;
        }

        public void Dispose()
        {
            // Directory.Delete with true removes contents; Exists skips whatever a test never
            // created.
            foreach (string dir in new[] { m_dir, Path.Combine(Path.GetTempPath(), m_name + ".Timeline"), Path.Combine(Path.GetTempPath(), m_name + ".ztl") })
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
        }

        /// <summary>Opens a report (Report.xml zipped as <m_name>.zip) whose Price is 100 and takes a snapshot of it; gives the timeline's table of contents.</summary>
        string OpenAndSnapshot(alaReport report, out string file)
        {
            File.WriteAllText(Path.Combine(m_dir, "src", "Report.xml"),
                "<REPORT><FORMS><FORM NUM=\"1\" ID=\"TwoPageForm\" SECID=\"\" DESCRIPTION=\"Test\" MAJOR=\"true\">" +
                "<FIELD NAME=\"Price\">100</FIELD></FORM></FORMS></REPORT>");
            file = Path.Combine(m_dir, m_name + ".zip");
            // CreateFromDirectory puts Report.xml at the root of the zip.
            ZipFile.CreateFromDirectory(Path.Combine(m_dir, "src"), file);
            // A failed Open stops the test here, before the timeline is touched.
            Assert.True(report.Open(file));

            var timeline = ReportTimelineController.GetInstance(report);
            timeline.RefreshReportTimelineCapable();
            // The item's source is the report's TemporaryFilePath, the working copy opened from
            // the zip, not the zip itself.
            timeline.QueueSnapshotItem(new ReportTimelineSnapshotQueueItem(ReportTimelineSnapshotAction.ReportOpened, DateTime.Now) { ReportTimelineItemSourcePath = report.TemporaryFilePath });
            timeline.TakeSnapshot(true);
            // The table of contents sits in the timeline's unzipped temporary folder, which the
            // tests read back after each change.
            return Path.Combine(timeline.GetUnzippedTempTimelineFolderPath(), "timelinetoc.xml");
        }

        /// <summary>The table of contents holding the snapshot, after it is written to timelinetoc.xml and read back twice.</summary>
        ReportTimelineSnapshot SaveAndLoadTwice(ReportTimelineSnapshot snapshot)
        {
            string toc = Path.Combine(m_dir, "timelinetoc.xml");
            var contents = new ReportTimelineTableOfContents { Snapshots = new List<ReportTimelineSnapshot> { snapshot } };
            // Two full round trips instead of one, so text that is escaped or unescaped once too
            // often, for example "&" coming back as "&amp;", shows up on the second pass.
            for (int i = 0; i < 2; i++)
            {
                ReportTimelineTableOfContents.ToFile(toc, contents);
                contents = ReportTimelineTableOfContents.FromFile(toc);
            }
            // Assert.Single both checks that exactly one snapshot came back and returns it.
            return Assert.Single(contents.Snapshots);
        }

        [Fact]
        public void ASnapshotIsListedAndRestoredAfterTheReportIsChangedAndSaved()
        {
            string file;
            using (var report = new alaReport(FormsDir))
            {
                string toc = OpenAndSnapshot(report, out file);
                // Price goes from 100 to 250 after the snapshot, so a restore has a visible change
                // to undo.
                report.ReportEngine.SetFieldText("Price", "250");
                report.Save(alaReport.SaveOptions.None);

                // The opening snapshot is still the only one, and its Original bytes keep the
                // report as it was then, with Price 100.
                ReportTimelineSnapshot snapshot = Assert.Single(ReportTimelineTableOfContents.FromFile(toc).Snapshots);
                byte[] original = snapshot.ReportTimelineSnapshotItems[0].ReportTimelineFileReferences[0].Original;
                Assert.Contains(">100<", Encoding.UTF8.GetString(original));

                // RequestRestore does not finish in place, so the loop below polls the field every
                // 100 ms for up to 30 seconds before the final assert.
                ReportTimelineController.RequestRestore(new ReportTimelineRestoreContext { Report = report, SelectedReportFilePath = file, ReportTimelineSnapshot = snapshot });
                var clock = Stopwatch.StartNew();
                while (report.GetFieldByNameValue("Price") != "100" && clock.Elapsed.TotalSeconds < 30)
                    Thread.Sleep(100);
                Assert.Equal("100", report.GetFieldByNameValue("Price"));
            }
            // Reopening from the zip shows that the restore was also saved to the file, not only
            // to the open report.
            using (var reopened = new alaReport(FormsDir))
            {
                Assert.True(reopened.Open(file));
                Assert.Equal("100", reopened.GetFieldByNameValue("Price"));
            }
        }

        [Fact]
        public void ARestoreOfASnapshotTheTimelineLacksOrOfAClosedReportChangesNothing()
        {
            string file;
            using (var report = new alaReport(FormsDir))
            {
                string toc = OpenAndSnapshot(report, out file);
                report.ReportEngine.SetFieldText("Price", "300");
                report.Save(alaReport.SaveOptions.None);

                var timeline = ReportTimelineController.GetInstance(report);
                // A snapshot dated a day earlier is not in the timeline, so Restore returns false
                // and the saved 300 stays.
                var context = new ReportTimelineRestoreContext { Report = report, SelectedReportFilePath = file, TimelineTocFilePath = toc,
                    ReportTimelineSnapshot = new ReportTimelineSnapshot { LastActionDateTimeStamp = DateTime.Now.AddDays(-1) } };
                Assert.False(timeline.Restore(context));
                Assert.Equal("300", report.GetFieldByNameValue("Price"));

                report.Close();
                // With the report closed and no snapshot, Restore throws LockException instead of
                // returning false.
                context.ReportTimelineSnapshot = null;
                Assert.Throws<ReportTimelineController.LockException>(() => timeline.Restore(context));
            }
            // The file still reads 300, so neither call wrote to it.
            using (var reopened = new alaReport(FormsDir))
            {
                Assert.True(reopened.Open(file));
                Assert.Equal("300", reopened.GetFieldByNameValue("Price"));
            }
        }

        [Fact]
        public void SaveWithAFileQueuedTakesTheSnapshotAndReturns()
        {
            using (var report = new alaReport(FormsDir))
            {
                string file;
                string toc = OpenAndSnapshot(report, out file);
                string photo = Path.Combine(m_dir, "front.jpg");
                File.WriteAllText(photo, "photo");
                var timeline = ReportTimelineController.GetInstance(report);
                // A File item queued for AfterSave, with its source directory ending in a
                // backslash; Save has to take it into a second snapshot.
                timeline.QueueSnapshotItem(new ReportTimelineSnapshotQueueItem(ReportTimelineSnapshotAction.AfterSave, DateTime.Now)
                    { ReportTimelineItemSourcePath = photo, ReportTimelineItemSourceDir = m_dir + "\\", ReportTimelineItemType = ReportTimelineItemType.File });

                // Called from a thread of its own, as from the editor's, and waited for a bounded time, so a Save
                // that never returns fails the test instead of hanging the run.
                var save = new Thread(() => timeline.Save(true)) { IsBackground = true };
                // IsBackground keeps a Save that never ends from keeping the test process alive,
                // and Join returns false once 30 seconds pass.
                save.Start();
                Assert.True(save.Join(TimeSpan.FromSeconds(30)), "Save did not return");
                // Two snapshots: the one OpenAndSnapshot took and the one this Save took.
                Assert.Equal(2, ReportTimelineTableOfContents.FromFile(toc).Snapshots.Count);
            }
        }

        [Fact]
        public void ASnapshotsNotesAndCommentWithAnAmpersandReadBackAsWritten()
        {
            // Both fields hold an ampersand, which XML has to escape and which has to read back as
            // a plain "&".
            ReportTimelineSnapshot snapshot = SaveAndLoadTwice(new ReportTimelineSnapshot { Notes = "Kitchen & bath", ReportComment = "Smith & Sons" });
            Assert.Equal("Kitchen & bath", snapshot.Notes);
            Assert.Equal("Smith & Sons", snapshot.ReportComment);
        }

        [Fact]
        public void AnActionsNotesWithAnAmpersandReadBackAsWritten()
        {
            // The ampersand sits in the Notes of an action nested in the snapshot's Actions, not
            // on the snapshot itself.
            var action = new ReportTimelineSnapshotQueueItem(ReportTimelineSnapshotAction.ReportOpened, DateTime.Now) { Notes = "Doors & windows" };
            ReportTimelineSnapshot snapshot = SaveAndLoadTwice(new ReportTimelineSnapshot { Actions = new List<ReportTimelineSnapshotQueueItem> { action } });
            Assert.Equal("Doors & windows", Assert.Single(snapshot.Actions).Notes);
        }
    }
}
