/*
 * Three groups of tests for the XSOM assembly. XSOMDeliveryTests lays out an installation under a
 * temporary settings root: two plug-in folders, an installations file and a shell script standing
 * in for the helper. It then checks that the plug-ins are listed, that the report's plug-in and
 * the UAD plug-in are found, and that LaunchDeliveryPlugin passes the helper the expected
 * arguments. MercuryDesktopIntegrationResultTests parses one helper result, and XSOMLicenceTests
 * checks that AuthorizeUser refuses a licence file it does not accept.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.XSOM;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Core013Settings")]
    public class XSOMDeliveryTests : IDisposable
    {
        /// <summary>
        /// The Data folder next to the test assembly, located through its CodeBase URI, holds the
        /// form definitions that alaReport loads.
        /// </summary>
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(XSOMDeliveryTests).Assembly.CodeBase).LocalPath), "Data");

        /// <summary>
        /// Created for each test instance and disposed in Dispose, and its Root is where the
        /// installation is laid out.
        /// </summary>
        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();

        public void Dispose() { m_folder.Dispose(); }

        static void WritePlugin(string bin, string folder, string xml)
        {
            // Each plug-in's file sits at bin/avplug/<folder>/properties.mpi, and the helper later
            // receives this path after /mpi.
            Directory.CreateDirectory(Path.Combine(bin, "avplug", folder));
            File.WriteAllText(Path.Combine(bin, "avplug", folder, "properties.mpi"), xml);
        }

        [Fact]
        public void TheReportsPluginIsFoundAndTheDeliveryHandedToMercuryDesktop()
        {
            // Mercury.Desktop installed with two plug-ins; in place of its integration helper a script that keeps the
            // arguments it is handed and answers success.
            string root = m_folder.Root, bin = Path.Combine(root, "Mercury", "bin"), handed = Path.Combine(root, "handed.txt");
            WritePlugin(bin, "Lender", "<Plugin><Code>LDX</Code><ConfigCode>LDX-1</ConfigCode><Name>Lender Direct</Name><Type>XSOM_DELIVERY</Type></Plugin>");
            WritePlugin(bin, "Portal", "<Plugin><Code>UAD</Code><Name>UAD Portal</Name><Type>XSOM_UAD</Type></Plugin>");
            string helper = Path.Combine(bin, "mercuryDesktopHelper.exe");
            // The script writes each argument on its own line to handed.txt, so the last assertion
            // can compare them as an array. It then prints a result XML with SuccessfulCode 1.
            File.WriteAllText(helper, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + handed + "'\n" +
                "echo '<result><SuccessfulCode>1</SuccessfulCode><Errormsg>none</Errormsg></result>'\n");
            // The script must be executable before it can be started as the helper, which needs a
            // system with chmod and sh.
            Process.Start("chmod", "+x \"" + helper + "\"").WaitForExit();
            // Maps the MERCURY product entry to the folder holding bin, which is where the
            // plug-ins and the helper are looked up.
            File.WriteAllText(Path.Combine(root, "LSSInstallations.xml"),
                "<Installations><Installation Product=\"MERCURY\" BaseDirectory=\"" + Path.Combine(root, "Mercury") + "\"/></Installations>");
            // The licence kill date lies ahead.
            new CommonSettings("node").SetValue("PRODUCTINFO", "XSOMKillDate", DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"));

            // A report tied to the lender's plug-in.
            string src = Path.Combine(root, "src"), file = Path.Combine(root, "Order 17.zip");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "Report.xml"), "<REPORT><FORMS><FORM NUM=\"1\" ID=\"TwoPageForm\" SECID=\"\" DESCRIPTION=\"Test\" MAJOR=\"true\">" +
                "<FIELD NAME=\"Price\">150</FIELD></FORM></FORMS><XSOMPLUGIN><Plugin><Code>LDX</Code></Plugin></XSOMPLUGIN></REPORT>");
            // The zip holds only Report.xml, whose XSOMPLUGIN Code LDX ties the report to the
            // first plug-in.
            ZipFile.CreateFromDirectory(src, file);

            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                var desktop = new MercuryDesktopInterface();
                Assert.Equal(new[] { "Lender Direct", "UAD Portal" }, desktop.GetAvailablePlugins().Select(p => p.Name));
                // The report is matched to a plug-in through its XSOMPLUGIN code LDX.
                XSOMPluginInfo plugin = desktop.GetPluginFromReport(report, desktop.GetAvailablePlugins());
                Assert.Equal("Lender Direct", plugin.Name);
                // The UAD plug-in is the one whose Type is XSOM_UAD.
                Assert.Equal("UAD Portal", desktop.GetUADPlugin().Name);

                Assert.Equal(XSOMInterface.MercuryReturnCodes.Success,
                    new XSOMInterface().LaunchDeliveryPlugin(plugin, IntPtr.Zero, report, null, null));
            }
            // The helper must receive the report path after /plugin and the matched plug-in's
            // properties.mpi after /mpi, followed by the fixed flag pairs.
            Assert.Equal(new[] { "/plugin", file, "/mpi", Path.Combine(bin, "avplug", "Lender", "properties.mpi"),
                "/samemonitor", "True", "/useassociatedplugin", "False" }, File.ReadAllLines(handed));
        }
    }

    public class MercuryDesktopIntegrationResultTests
    {
        [Fact]
        public void ASuccessWithAnEmptyErrorMessage_IsASuccessWithItsXml()
        {
            // An empty Errormsg element still yields a successful result, with ErrorMessage "" and
            // not null.
            var result = new MercuryDesktopIntegrationResult("<result><SuccessfulCode>1</SuccessfulCode><Errormsg></Errormsg></result>");

            Assert.True(result.Successful);
            Assert.Equal("", result.ErrorMessage);
            Assert.NotNull(result.Xml);
        }
    }

    [Collection("WinForms")]
    public class XSOMLicenceTests
    {
        [Fact]
        public void ALicenceFileThatIsNotTheHelpersIsRefused()
        {
            string waf = Path.Combine(Path.GetTempPath(), "t044_" + Guid.NewGuid().ToString("N") + ".waf");
            // This file is not in the format the helper writes, so saving it must show an error
            // box.
            File.WriteAllText(waf, "CUSTOMER=4711\nSEATS=1\n");
            string warning = null;
            using (var form = new AuthorizeUser())
            using (var timer = new Timer { Interval = 100 })
            {
                form.Show();
                form.Controls.Find("txtWAFFileLocation", true).Single().Text = waf;
                timer.Tick += (s, e) =>
                {
                    // Any visible form other than the dialog itself is taken to be the error box.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != form);
                    if (box == null) return;
                    timer.Stop();
                    warning = box.Text;
                    box.Close();
                };
                timer.Start();
                ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick();

                Assert.Equal("Authorization File Error", warning);
                // After the refusal the dialog keeps no file location and does not end with OK.
                Assert.Null(form.WAFFileLocation);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
            File.Delete(waf);
        }
    }
}
