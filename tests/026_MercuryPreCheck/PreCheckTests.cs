/*
 * Starts MainController on a report made in a per-test temp folder with the PRECHECK plug-in files
 * copied there, then steps through its pages with NavigateNext. One test walks a report to its
 * results page and then to the PreCheckFinished event. The other checks the refusal reasons for a
 * file number with no order and for a file that is not a report. Dispose removes the folder
 * afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common;
using Mercury.PreCheck.Controllers;
using Xunit;

namespace eldefen.Tests
{
    // Uses the Mercury.Library URL settings through MercuryStandIn: runs in the 040 collection.
    [Collection("Mercury.Library")]
    public partial class PreCheckTests : IDisposable
    {
        /// <summary>
        /// The folder the test assembly was loaded from, which holds the plug-in list, the plug-in
        /// definition and the plug-in DLL that Start copies.
        /// </summary>
        static readonly string TestDir = Path.GetDirectoryName(new Uri(typeof(PreCheckTests).Assembly.CodeBase).LocalPath);
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder and the
        /// copied files of different tests stay apart.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t026_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // An IOException while deleting, such as one from a file that is still open, is
            // ignored so that it cannot fail a test that has already passed.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>The program as started on a report whose major form holds the given fields, with the lender pre-check plug-in installed.</summary>
        MainController Start(string fieldsXml)
        {
            // Start is called at most once per test, because File.Copy without overwrite refuses
            // to replace the files already copied into this folder.
            Directory.CreateDirectory(Path.Combine(m_dir, "PRECHECK", "bin"));
            File.Copy(Path.Combine(TestDir, "AvailablePlugins.xml"), Path.Combine(m_dir, "AvailablePlugins.xml"));
            File.Copy(Path.Combine(TestDir, "PRECHECK", "PrecheckPlugin.xml"), Path.Combine(m_dir, "PRECHECK", "PrecheckPlugin.xml"));
            File.Copy(Path.Combine(TestDir, "PrecheckPlugin.dll"), Path.Combine(m_dir, "PRECHECK", "bin", "PrecheckPlugin.dll"));
            string report = AlaReportTests.MakeReport(m_dir, "URAR", fieldsXml);
            // The arguments name the report, the plug-in to run, the plug-in list and the login
            // that the test expects the MercuryStandIn to accept.
            return new MainController(new[] { "/REPORT=" + report, "/PLUGIN=PRECHECK", "/PLUGINS=" + Path.Combine(m_dir, "AvailablePlugins.xml"),
                "/USERID=appraiser1", "/PASSWORD=Secret#1" });
        }

        [Fact]
        public void AReportRunsThroughThePluginPagesToItsResult()
        {
            using (new MercuryStandIn())
            {
                MainController controller = Start("<FIELD NAME=\"FILENUMBER\">TRK5003</FIELD><FIELD NAME=\"Address\">40 Pine Rd</FIELD>" +
                    "<FIELD NAME=\"City\">Chatham</FIELD><FIELD NAME=\"State\">IL</FIELD><FIELD NAME=\"Zip\">62629</FIELD><FIELD NAME=\"Price\"></FIELD>");
                // The Price field is left empty, so the check is expected to find exactly one
                // problem.
                bool finished = false;
                controller.PrecheckController.PreCheckFinished += (s, e) => finished = true;

                controller.NavigateNext();
                // The first step moves to page 1, the order page, which shows the order found for
                // the report's file number.
                Assert.Equal(1, controller.PageIndex);
                Assert.Equal("Order", controller.CurrentPage.Name);
                Assert.StartsWith("Order 5003: 1004 URAR (Accepted)", controller.CurrentPage.View.Text);

                // The second step runs the check: the results page lists the problem and the
                // results XML records PASSED="false", but the finished event has not fired yet.
                controller.NavigateNext();
                Assert.Equal(2, controller.PageIndex);
                ListBox results = Assert.IsType<ListBox>(controller.CurrentPage.View);
                Assert.Equal(new object[] { "Pre-check found 1 problem(s):", "  Price is blank" }, new System.Collections.ArrayList(results.Items).ToArray());
                Assert.Contains("PASSED=\"false\"", controller.PrecheckController.GetStateItem<string>(DeliveryPluginStateKeys.ResultsXML));
                Assert.False(finished);

                // Only the third step raises PreCheckFinished, and a run whose check failed still
                // ends with no refusal reason.
                controller.NavigateNext();
                Assert.True(finished);
                Assert.Null(controller.RefusalReason);
            }
        }

        [Fact]
        public void AReportWithoutItsOrderOnMercury_OrThatIsNoReport_IsRefused()
        {
            using (new MercuryStandIn())
            {
                MainController controller = Start("<FIELD NAME=\"FILENUMBER\">TRK9999</FIELD>");
                bool closed = false;
                controller.PrecheckController.PreCheckClose += (s, e) => closed = true;
                // With no order for the file number, the first step refuses the report, raises
                // PreCheckClose and leaves no current page.
                controller.NavigateNext();
                Assert.Equal("No Mercury order has the report's file number 'TRK9999'.", controller.RefusalReason);
                Assert.True(closed);
                Assert.Null(controller.CurrentPage);

                // A plain text file passed as the report is refused on its first step, with a
                // message that starts with the file's path.
                string text = Path.Combine(m_dir, "notes.txt");
                File.WriteAllText(text, "not a report");
                controller = new MainController(new[] { "/REPORT=" + text, "/PLUGIN=PRECHECK", "/PLUGINS=" + Path.Combine(m_dir, "AvailablePlugins.xml"),
                    "/USERID=appraiser1", "/PASSWORD=Secret#1" });
                controller.NavigateNext();
                Assert.StartsWith("The report " + text + " cannot be read", controller.RefusalReason);
            }
        }
    }
}
