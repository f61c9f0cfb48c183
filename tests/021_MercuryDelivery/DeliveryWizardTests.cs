extern alias stockpages;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mercury.Delivery.Controllers;
using Mercury.Delivery.Views;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Xunit;

namespace eldefen.Tests
{
    // The delivery program (021) as the calling product starts it on a report (/REPORT, /USERID, /PASSWORD): its
    // wizard window, with the stock SMTP plug-in installed beside it as its build installs it, the Mercury and SMTP
    // stand-ins. The sign-in and licence agreement of Program come before: the test starts behind them.
    [Collection("Mercury.Library")]
    public class DeliveryWizardTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t021_" + Guid.NewGuid().ToString("N"));
        readonly string m_oldAppData = Environment.GetEnvironmentVariable("APPDATA");
        readonly SmtpServer.Server m_smtp;

        public DeliveryWizardTests()
        {
            m_smtp = new SmtpServer.Server(0, Path.Combine(m_dir, "out"));
            m_smtp.Start();
            Environment.SetEnvironmentVariable("APPDATA", m_dir);
            string settings = Path.Combine(m_dir, "Eldefen", "Mercury");
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(settings, "mercury.xml"),
                "<mercury><smtpServers><server host=\"127.0.0.1\" port=\"" + m_smtp.Port + "\"/></smtpServers></mercury>");

            // the program's folder: AvailablePlugins.xml, SMTP\<plug-in XML> and SMTP\bin\<assembly>, as 023's build installs them
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(shipped, "023_eldefenMercuryDeliveryPluginStoc", "Plugins")))
                shipped = Path.GetDirectoryName(shipped);
            shipped = Path.Combine(shipped, "023_eldefenMercuryDeliveryPluginStoc", "Plugins");
            string program = Path.Combine(m_dir, "program");
            Directory.CreateDirectory(Path.Combine(program, "SMTP", "bin"));
            File.Copy(Path.Combine(shipped, "AvailablePlugins.xml"), Path.Combine(program, "AvailablePlugins.xml"));
            File.Copy(Path.Combine(shipped, "SMTP", "eldefen.Mercury.DeliveryPlugin.StockPages.xml"), Path.Combine(program, "SMTP", "eldefen.Mercury.DeliveryPlugin.StockPages.xml"));
            File.Copy(typeof(stockpages::eldefen.Mercury.DeliveryPlugin.StockPages.ErrorsAndOmissionsPage).Assembly.Location,
                Path.Combine(program, "SMTP", "bin", "eldefen.Mercury.DeliveryPlugin.StockPages.dll"));
            PluginConfiguration.DeliveryProcessPath = Path.Combine(program, "Mercury.Delivery.exe");
        }

        public void Dispose()
        {
            PluginConfiguration.DeliveryProcessPath = null;
            Environment.SetEnvironmentVariable("APPDATA", m_oldAppData);
            m_smtp.Dispose();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>Pumps the window's messages until the condition holds (at most 20 s).</summary>
        static bool PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TheWizardStartedOnAReport_ChoosesTheSmtpPlugin_AndDeliversTheReportToTheSmtpServer()
        {
            using (new MercuryStandIn())
            {
                string report = AlaReportTests.MakeReport(m_dir, "URAR", "<FIELD NAME=\"FILENUMBER\">TRK5003</FIELD>");
                var controller = new MainController(new[] { "/REPORT=" + report, "/USERID=appraiser1", "/PASSWORD=Secret#1" });
                using (var form = new MainForm(controller))
                {
                    DeliveryWizardController wizard = controller.WizardController;
                    Application.ThreadException += (s, e) => Console.WriteLine("THREADEX " + e.Exception);
                    form.Show();
                    // the one destination is chosen for the user and its pages follow
                    bool ok = PumpUntil(() => wizard.DestinationPlugin != null && wizard.CurrentProcess != null);
                    Console.WriteLine("DIAG empty=" + wizard.IsTransactionListEmpty + " dest=" + wizard.DestinationPlugin + " steps=" + string.Join(",", wizard.StepNames) + " cur=" + (wizard.CurrentPage == null ? "null" : wizard.CurrentPage.Name) + " visible=" + form.Visible + " disposed=" + form.IsDisposed + " dests=" + wizard.AvailableDestinations.Count);
                    Assert.True(ok, "page " + wizard.CurrentPage);
                    Assert.Equal("SMTP", wizard.DestinationPlugin.PluginCode);
                    Console.WriteLine("now on " + wizard.CurrentPage + " " + string.Join(",", wizard.StepNames));
                    Button next = Find<Button>(form, "btnNext");
                    next.PerformClick();
                    Assert.True(PumpUntil(() => wizard.GetStateItem<object>(DeliveryReturnFlags.DELIVERED) != null || wizard.GetStateItem<object>(DeliveryReturnFlags.FAILED_DELIVERY) != null), "page " + wizard.CurrentPage);
                    Assert.Null(wizard.GetStateItem<object>(DeliveryReturnFlags.FAILED_DELIVERY));
                }
            }
        }
    }
}
