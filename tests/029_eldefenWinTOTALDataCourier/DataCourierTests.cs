/*
 * Builds a report folder and a zipped .xap of it under a per-test temp root, starts
 * DataCourierServer.Server on a free loopback port in a background thread, and names that server
 * in alaredun.ini so that frmMain can be driven end to end. Run pumps frmMain with Application.Run
 * while a timer acts on the form once and closes every modal dialog, recording its text.
 * ServerCalls reads the call log the server writes to the redirected console. Tests then check the
 * saved settings, the server's received folder and that log, and Dispose restores the console and
 * deletes the root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using eldefen.Common.Library;
using eldefen.WinTOTAL.DataCourier;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// The DataCourier program's jobs through its own frmMain, on a report extracted into a temp folder, with
    /// the upload stand-in listening on 127.0.0.1 and named by the redundancy file in the settings folder.
    /// </summary>
    public sealed class DataCourierTests : IDisposable
    {
        /// <summary>
        /// Everything the tests write lives under this root, including CommonSettings.xml, the
        /// debug folder and the server's received folder.
        /// </summary>
        readonly string m_root = Path.Combine(Path.GetTempPath(), "dc029_" + Guid.NewGuid().ToString("N"));
        readonly string m_received, m_report, m_xap;
        /// <summary>
        /// Filled with seeded random bytes and written as Report.PDF, so uploaded and debug copies
        /// can be compared with it byte for byte.
        /// </summary>
        readonly byte[] m_pdf = new byte[50000];
        /// <summary>
        /// Collects the server's console output, which ServerCalls parses.
        /// </summary>
        readonly StringWriter m_serverLog = new StringWriter();
        /// <summary>
        /// The console writer from before the redirection, restored in Dispose so that later tests
        /// do not write into this test's log.
        /// </summary>
        readonly TextWriter m_console = Console.Out;

        public DataCourierTests()
        {
            m_received = Path.Combine(m_root, "received");
            m_report = Path.Combine(m_root, "DataCourier");
            m_xap = Path.Combine(m_root, "report.xap");
            Directory.CreateDirectory(m_report);
            // CommonSettings and Logging are static, so each test points them at its own root
            // before any form reads them.
            CommonSettings.SettingsRoot = m_root;
            Logging.LogFilePath = Path.Combine(m_root, "test.log");

            // Binding to port 0 lets the operating system pick a free port, and the listener is
            // stopped at once so the server can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Synchronized locks each write, because the server thread writes to the log while the
            // test thread reads it.
            Console.SetOut(TextWriter.Synchronized(m_serverLog));
            var server = new DataCourierServer.Server(port, m_received, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Forms"));
            // As a background thread, the server does not keep the process alive after the tests
            // end.
            new Thread(server.Run) { IsBackground = true }.Start();
            string url = "http://127.0.0.1:" + port;
            // Both sections list the same server twice through Section.
            File.WriteAllText(Path.Combine(m_root, "alaredun.ini"),
                Section("UPLOADXAP", url + "/DataCourier/DataCourierSvc.asmx") + Section("UADSTYLESHEETS", url + "/UADStyleSheets.fdb"));

            File.WriteAllText(Path.Combine(m_report, "Report.xml"),
                "<REPORT MAJORFORM=\"1004UAD\"><ORDER><LOCATION><SUBPROPADDRESS>12 Elm Street</SUBPROPADDRESS></LOCATION>" +
                "<IDENTIFICATION><DESCRIP>Single family</DESCRIP><FNMA_FILENUMBER>F-17</FNMA_FILENUMBER></IDENTIFICATION></ORDER>" +
                "<ADDENDA><ATTACHMENTS/></ADDENDA></REPORT>");
            new Random(7).NextBytes(m_pdf);   // does not compress, so the XAP takes several 20 KB chunks
            File.WriteAllBytes(Path.Combine(m_report, "Report.PDF"), m_pdf);
            // The zip holds Report.xml and Report.PDF at its root, just as they sit in the report
            // folder.
            ZipFile.CreateFromDirectory(m_report, m_xap);
        }

        public void Dispose()
        {
            Console.SetOut(m_console);
            try { Directory.Delete(m_root, true); } catch (IOException) { }
        }

        static string Section(string name, string url)
        {
            // For example, Section("UPLOADXAP", u) gives an [UPLOADXAP] header, Services=2,
            // LoadBalance=1, and Service1 and Service2 both set to u, followed by a blank line
            // that ends the section.
            return "[" + name + "]\nServices=2\nLoadBalance=1\nService1=" + url + "\nService2=" + url + "\n\n";
        }

        frmMain Open(bool debugMode, string debugPath)
        {
            // The settings file is rewritten before each form is made, so the debug flag and path
            // apply to that form; bool.ToString writes the flag as True or False.
            File.WriteAllText(Path.Combine(m_root, "CommonSettings.xml"),
                "<SETTINGS><settings><DATACOURIER><DEBUGMODE>" + debugMode + "</DEBUGMODE><DEBUGPATH>" + debugPath + "</DEBUGPATH></DATACOURIER>" +
                "<DataCourier><FromAddress>appraiser@office.test</FromAddress></DataCourier></settings></SETTINGS>");
            // The e-mail address argument is the one the form shows in its To box, as the first
            // test checks.
            return new frmMain(12345, m_xap, Path.Combine(m_report, "Report.xml"), Path.Combine(m_report, "Report.PDF"), "client@lender.test", enCallingProduct.eArmstrong);
        }

        /// <summary>The calls the stand-in took, as it logs them ("InitiateUpload ok", ...).</summary>
        string[] ServerCalls()
        {
            // Only lines that end in " ok" or contain " failed: " count as calls, and Trim removes
            // the carriage return that may stay before each split newline.
            return m_serverLog.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.EndsWith(" ok") || l.Contains(" failed: ")).ToArray();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole control tree, and Single throws if the name is missing or appears
            // more than once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static IEnumerable<string> Labels(Control parent)
        {
            // Collects label texts depth first, giving each child's own text before its
            // children's; Run uses this for dialogs that have no lblPrimaryMessage.
            return parent.Controls.Cast<Control>().SelectMany(c => (c is Label ? new[] { c.Text } : new string[0]).Concat(Labels(c)));
        }

        /// <summary>Runs the form, does act on it once, and closes every modal dialog it opens, giving their texts.</summary>
        static List<string> Run(frmMain form, Action<frmMain> act)
        {
            var dialogs = new List<string>();
            // With no action, the first tick already counts as acted, so the timer only closes
            // dialogs; the debug-mode test relies on this while the form works on its own.
            bool acted = act == null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // Each tick first closes every open modal form, recording its primary message or else
            // all its labels joined by '|'.
            timer.Tick += (s, e) =>
            {
                // ToArray copies the forms first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    Control[] text = f.Controls.Find("lblPrimaryMessage", true);
                    dialogs.Add(text.Length > 0 ? text[0].Text : string.Join("|", Labels(f)));
                    f.Close();
                }
                if (acted)
                    return;
                acted = true;
                // Run outside the tick, so that the timer goes on ticking in the dialogs' modal loops.
                form.BeginInvoke((Action)(() =>
                {
                    act(form);
                    // The action may already have closed and disposed the form; otherwise Close
                    // here ends Application.Run.
                    if (!form.IsDisposed)
                        form.Close();
                }));
            };
            timer.Start();
            // Application.Run blocks until the form closes, and the timer keeps firing on this
            // thread's message loop in the meantime.
            Application.Run(form);
            timer.Dispose();
            return dialogs;
        }

        static void Send(frmMain form, string from, string to)
        {
            Find<TextBox>(form, "txtFrom").Text = from;
            Find<TextBox>(form, "txtClient").Text = to;
            // PerformClick runs the OK handler at once, so any dialog it shows runs in a modal
            // loop that the timer then closes.
            Find<Button>(form, "btnOK").PerformClick();
        }

        [Fact]
        public void Open_FillsTheDeliveryFieldsFromTheReportAndSettings()
        {
            using (frmMain form = Open(false, ""))
            {
                Assert.Equal("appraiser@office.test", Find<TextBox>(form, "txtFrom").Text);
                Assert.Equal("client@lender.test", Find<TextBox>(form, "txtClient").Text);
                ComboBox subject = Find<ComboBox>(form, "cmbSubject");
                // The subject list offers the property address and the description from
                // Report.xml, and the first one is selected.
                Assert.Equal("Property Information: 12 Elm Street", subject.Text);
                Assert.Equal(new object[] { "Property Information: 12 Elm Street", "Report Description: Single family" }, subject.Items.Cast<object>().ToArray());
                // The label names MISMO_26_GSE.xml beside the PDF even though the report folder
                // holds only Report.xml and Report.PDF at this point.
                Assert.Equal("Report.PDF; MISMO_26_GSE.xml", Find<Label>(form, "lblPDF").Text);
            }
        }

        [Fact]
        public void Send_UploadsTheRebuiltXapInChunksAndFinalizesIt()
        {
            List<string> dialogs = Run(Open(false, ""), f => Send(f, "sender@office.test", "client@lender.test"));
            // the From address is kept in the common settings for the next delivery
            var saved = new XmlDocument();
            saved.Load(Path.Combine(m_root, "CommonSettings.xml"));
            // The From address typed into the form is written back into CommonSettings.xml.
            Assert.Equal("sender@office.test", saved.SelectSingleNode("/SETTINGS/settings/DataCourier/FromAddress").InnerText);

            Assert.Equal(new[] { "Success!" }, dialogs);
            string xap = Directory.GetFiles(m_received, "*.xap").Single();
            // No .part file is left behind once the upload is finalized.
            Assert.Empty(Directory.GetFiles(m_received, "*.part"));
            // This is a ceiling division by 20480: for example, a 50,500-byte xap gives (50500 +
            // 20479) / 20480 = 3 chunks.
            int chunks = (int)((new FileInfo(xap).Length + 20479) / 20480);
            Assert.True(chunks > 1);
            // The log must show exactly this order: one InitiateUpload, one SendFileChunk for each
            // chunk, then one FinalizeUpload.
            Assert.Equal(new[] { "InitiateUpload ok" }.Concat(Enumerable.Repeat("SendFileChunk ok", chunks)).Concat(new[] { "FinalizeUpload ok" }), ServerCalls());
            Assert.Contains("From: sender@office.test\nTo: client@lender.test\nSubject: Property Information: 12 Elm Street",
                File.ReadAllText(Path.ChangeExtension(xap, ".txt")));
            using (ZipArchive zip = ZipFile.OpenRead(xap))
            {
                // The rebuilt package adds MISMO_26_GSE.xml to the two original entries. An
                // ordinal sort puts 'M' before 'R', and 'P' before 'x' in the two Report names.
                Assert.Equal(new[] { "MISMO_26_GSE.xml", "Report.PDF", "Report.xml" }, zip.Entries.Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
                using (var pdf = new MemoryStream())
                {
                    zip.GetEntry("Report.PDF").Open().CopyTo(pdf);
                    // The PDF is carried unchanged inside the rebuilt package.
                    Assert.Equal(m_pdf, pdf.ToArray());
                }
                var mismo = new XmlDocument();
                mismo.Load(zip.GetEntry("MISMO_26_GSE.xml").Open());
                Assert.Equal("VALUATION_RESPONSE", mismo.DocumentElement.Name);
                var report = new XmlDocument();
                report.Load(zip.GetEntry("Report.xml").Open());
                // Report.xml gains an attachment of type MISMOGSEXML that names the new file.
                Assert.Equal("MISMO_26_GSE.xml", report.SelectSingleNode("//ATTACHMENT[@TYPE='MISMOGSEXML']/FILENAME").InnerText);
            }
        }

        // "Why use DataCourier" opens the page in the program the desktop opens .htm files with
        // (FileAssociation.Get: here a browser script named by the user's MIME defaults).
        [Fact]
        public void WhyUseDataCourier_OpensThePageInTheHtmlBrowser()
        {
            string apps = Path.Combine(m_root, "data", "applications"), opened = Path.Combine(m_root, "opened.txt");
            Directory.CreateDirectory(apps);
            string browser = Path.Combine(m_root, "browser.sh");
            // The script writes its first argument to opened.txt, which tells the test what the
            // browser was asked to open.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            File.WriteAllText(Path.Combine(apps, "testbrowser.desktop"), "[Desktop Entry]\nName=Test Browser\nExec=" + browser + " %u\n");
            // The MIME defaults make text/html open with the script's desktop entry, which passes
            // the URL as %u.
            File.WriteAllText(Path.Combine(apps, "mimeapps.list"), "[Default Applications]\ntext/html=testbrowser.desktop;\n");
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // XDG_DATA_HOME is pointed at the root's data folder so that these defaults are used,
            // and finally restores the old value.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_root, "data"));
            try
            {
                using (frmMain form = Open(false, ""))
                {
                    LinkLabel link = Find<LinkLabel>(form, "linkWhyUseDataCourier");
                    // OnLinkClicked is protected, so it is invoked by reflection to raise
                    // LinkClicked as a real click would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                }
                // The browser runs as a separate process, so the test polls up to 100 times, 50 ms
                // apart, which is about 5 seconds, for the file it writes.
                for (int i = 0; i < 100 && !File.Exists(opened); i++)
                    Thread.Sleep(50);
                Assert.Equal("http://www.courier-vendor.example/appraiser/datacourier", File.ReadAllText(opened).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
            }
        }

        /// <summary>
        /// The rows give a bad From, a bad To, and a To list separated by ';' with one bad entry,
        /// and each row's dialog text is matched exactly.
        /// </summary>
        [Theory]
        [InlineData("appraiser@office", "client@lender.test", "Your e-mail address is invalid.")]
        [InlineData("appraiser@office.test", "client@lender", "The ’To:’ e-mail address you entered is not valid.")]
        [InlineData("appraiser@office.test", "client@lender.test; other@", "'other@' e-mail addresses is not valid.")]
        public void InvalidFromOrTo_IsRefusedAndNothingIsSent(string from, string to, string message)
        {
            List<string> dialogs = Run(Open(false, ""), f => Send(f, from, to));

            Assert.Equal(new[] { message }, dialogs);
            // Nothing is uploaded: the received folder stays empty and the server logs no call.
            Assert.Empty(Directory.GetFiles(m_received));
            Assert.Empty(ServerCalls());
        }

        [Fact]
        public void AddressesWithLongTopLevelDomains_AreSent()
        {
            // Top-level domains longer than three letters are expected to pass the address check.
            Assert.Equal(new[] { "Success!" }, Run(Open(false, ""), f => Send(f, "appraiser@office.online", "client@lender.insurance")));
        }

        [Fact]
        public void DebugMode_CopiesTheMismoWithThePdfEmbeddedAndThePdfToTheDebugPath_SendingNothing()
        {
            string debugPath = Path.Combine(m_root, "debug");
            Directory.CreateDirectory(debugPath);

            // Debug mode sends on Load; the folder dialog it opens is closed, leaving the debug path set.
            List<string> dialogs = Run(Open(true, debugPath), null);

            // Exactly one dialog opens in debug mode, and its text asks for the save path.
            Assert.Contains("DEV MODE: Select the path to save the XML and PDF files.", dialogs.Single());
            Assert.Equal(new[] { "MISMO_26_GSE.xml", "Report.PDF", "Report.xml" }, Directory.GetFiles(debugPath).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(m_pdf, File.ReadAllBytes(Path.Combine(debugPath, "Report.PDF")));
            var mismo = new XmlDocument();
            mismo.Load(Path.Combine(debugPath, "MISMO_26_GSE.xml"));
            // Besides the copied PDF, the MISMO document embeds the same bytes as Base64 under
            // REPORT/EMBEDDED_FILE/DOCUMENT.
            Assert.Equal(m_pdf, Convert.FromBase64String(mismo.SelectSingleNode("/VALUATION_RESPONSE/REPORT/EMBEDDED_FILE/DOCUMENT").InnerText));
            Assert.Empty(Directory.GetFiles(m_received));
            Assert.Empty(ServerCalls());
        }
    }
}
