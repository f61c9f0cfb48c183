/*
 * Tests two library classes against a temporary core settings folder that Dispose removes.
 * ReportHistory records entries, raises HistoryItemAdded for each added entry, saves them to XML
 * and reads them back. AutoFileNumberControl hands out file numbers from application settings and
 * keeps the next number across instances once saved. The class is in the Core013Settings
 * collection, so xUnit does not run it in parallel with the other tests of that collection.
 */
using System;
using System.IO;
using eldefen.Appraisal.Library;
using eldefen.Appraisal.Library.Controls;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Core013Settings")]
    public class AppraisalLibraryTests : IDisposable
    {
        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();

        public void Dispose() { m_folder.Dispose(); }

        [Fact]
        public void ReportHistoryIsRecordedAndReadBack()
        {
            string file = Path.Combine(m_folder.Root, "History.xml");
            var history = new ReportHistory(file);
            // The user set on the history is stored with entries added without a user of their
            // own.
            history.WinTOTALUser = "jdoe";
            HistoryItem raised = null;
            history.HistoryItemAdded += item => raised = item;

            // The event hands over the same HistoryItem object that AddHistoryItem returns.
            HistoryItem created = history.AddHistoryItem("Report created");
            Assert.Same(created, raised);
            history.AddHistoryItem("Report signed", "asmith", "DESK2", new DateTime(2026, 12, 1, 9, 30, 0));
            Assert.True(history.Save());

            var reread = new ReportHistory(file);
            Assert.Equal(2, reread.History.Count);
            Assert.Equal("Report created", reread.History[0].Message);
            Assert.Equal("jdoe", reread.History[0].WinTOTALUser);
            // An entry added without a machine name takes the local machine's name, while the
            // second entry keeps the one passed in.
            Assert.Equal(Environment.MachineName, reread.History[0].LocalMachineName);
            Assert.Equal("asmith", reread.History[1].WinTOTALUser);
            Assert.Equal("DESK2", reread.History[1].LocalMachineName);
            Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), reread.History[1].DateAdded);

            // without appending the history starts anew
            Assert.Empty(new ReportHistory(file, false).History);
        }

        [Fact]
        public void AutoFileNumberHandsOutTheNextNumberAndKeepsIt()
        {
            var settings = new SettingsManager(ProductInfo.Applications.WinTOTAL);
            settings.ApplicationSettings.SetValue("AUTOFILENUMBER", "ENABLED", "True");
            settings.ApplicationSettings.SetValue("AUTOFILENUMBER", "METHOD", "Sequential");
            settings.ApplicationSettings.SetValue("AUTOFILENUMBER", "SEQUENTIAL", "WT-0099");
            // The settings are saved so that a control built on a fresh SettingsManager can read
            // them.
            settings.ApplicationSettings.SaveSettings();

            using (var control = new AutoFileNumberControl(settings))
            {
                // IncrementNumber returns the current number and then advances it, so "WT-0099"
                // comes out and "WT-0100" is stored, keeping the prefix and the zero padding.
                Assert.Equal("WT-0099", control.IncrementNumber());
                Assert.Equal("WT-0100", control.CurrentNumber);
                control.Save();
            }

            // A new SettingsManager sees the "WT-0100" that control.Save wrote, so the next number
            // survives across instances.
            using (var control = new AutoFileNumberControl(new SettingsManager(ProductInfo.Applications.WinTOTAL)))
            {
                Assert.Equal("WT-0100", control.IncrementNumber());

                // the custom number: prefix, year, month (the defaults) and a three digit count
                control.AutoNumberMethod = AutoFileNumberControl.AutoNumberMethods.Segmented;
                control.CustomPrefix = "AB";
                control.CustomCount = "7";
                // The count "7" is padded to "007" after the prefix and the yyyyMM of the current
                // date. CustomCount then advances to "8".
                Assert.Equal("AB" + DateTime.Now.ToString("yyyyMM") + "007", control.IncrementNumber());
                Assert.Equal("8", control.CustomCount);

                control.AutoNumberEnabled = false;
                // With numbering disabled, IncrementNumber gives an empty string instead of a
                // number.
                Assert.Equal("", control.IncrementNumber());
            }
        }
    }
}
