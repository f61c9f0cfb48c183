extern alias corelib;
extern alias stockpages;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;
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
        static readonly string TestDir = Path.GetDirectoryName(new Uri(typeof(DeliveryWizardTests).Assembly.CodeBase).LocalPath);
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t021_" + Guid.NewGuid().ToString("N"));
        readonly string m_oldAppData = Environment.GetEnvironmentVariable("APPDATA");
        readonly SmtpServer.Server m_smtp;
        string m_report;
        const string ProcessGuid = "0f8e2a4c-3b1d-4c55-9e7a-6d2b1c0a9f31";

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
            string program = StockHost.Install(m_dir, ProcessGuid);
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

        /// <summary>
        /// The window of the program started on a report of file number TRK6001 for Mercury order 6002 (reviewer2's),
        /// the review rules of 008's example (sale price missing) set for the review page, shown until its wizard
        /// is on the destination's page of that name.
        /// </summary>
        MainForm Start(string fieldsXml, out DeliveryWizardController wizard, string page, bool bUserOnCommandLine = true)
        {
            SettingsManager settings = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL);
            settings.UserSettings.ScriptLanguage = "CSharp";
            settings.UserSettings.ReviewRuleFile = Path.Combine(TestDir, "reviewer.xml");
            stockpages::eldefen.Mercury.Library.Mercury30.AppPaths.FormsPath = Path.Combine(TestDir, "Data");
            string report = m_report = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"FILENUMBER\">TRK6001</FIELD>" + fieldsXml);
            var controller = new MainController(new[] { "/REPORT=" + report, "/PRODUCTITEMID=6002", "/PROPERTYGUID=" + ProcessGuid }
                .Concat(bUserOnCommandLine ? new[] { "/USERID=reviewer2", "/PASSWORD=Review#2" } : new string[0]).ToArray());
            var form = new MainForm(controller);
            wizard = controller.WizardController;
            DeliveryWizardController w = wizard;
            form.Show();
            // the one destination is chosen for the user, and the order page finds order 6002 and moves on by itself
            Assert.True(PumpUntil(() => w.CurrentPage != null && w.CurrentPage.Name == page), "on page " + w.CurrentPage);
            return form;
        }

        /// <summary>From the page before E-mail: Next, the two addresses, Next to Delivered; returns the mail
        /// the SMTP stand-in received.</summary>
        string MailThroughTheEmailPage(MainForm form, DeliveryWizardController wizard)
        {
            Button next = Find<Button>(form, "btnNext");
            next.PerformClick();
            Assert.True(PumpUntil(() => wizard.CurrentPage.Name == "E-mail"), "on page " + wizard.CurrentPage);
            Find<TextBox>(form, "txtYourEmailAddress").Text = "reviewer@review.test";
            Find<TextBox>(form, "txtDestinationEmailAddress").Text = "client@lender.test";
            next.PerformClick();
            Assert.True(PumpUntil(() => wizard.CurrentPage.Name == "Delivered"), "on page " + wizard.CurrentPage + ": " + wizard.GetStateItem<object>(DeliveryReturnFlags.FAILED_DELIVERY));
            return File.ReadAllText(Directory.GetFiles(Path.Combine(m_dir, "out")).Single());
        }

        [Fact]
        public void TheWizardStartedOnAReport_GoesThroughTheSmtpPluginsPages_AndDeliversTheReportToTheSmtpServer()
        {
            using (new MercuryStandIn())
            {
                DeliveryWizardController wizard;
                using (MainForm form = Start("<FIELD NAME=\"Price\">250000</FIELD>", out wizard, "Errors and omissions"))
                {
                    Assert.Equal("SMTP", wizard.DestinationPlugin.PluginCode);
                    Assert.Equal(6002, wizard.GetSelectedOrder().ProductItemID);
                    string mail = MailThroughTheEmailPage(form, wizard);
                    Assert.Contains("X-Envelope-To: client@lender.test", mail);
                    // the report, as the working XAP, is the attachment
                    Assert.Contains("filename=Report.xap", mail);
                    Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(m_report)).Substring(0, 76), mail);
                    Find<Button>(form, "btnNext").PerformClick();
                    Assert.True(PumpUntil(() => form.IsDisposed), "the wizard did not close after its last page");
                    Assert.Null(wizard.NotDeliveredReason);
                }
            }
        }

        [Fact]
        public void APackageAStepSetsAsTheWorkingXap_IsTheOneTheSmtpPluginSends()
        {
            using (new MercuryStandIn())
            {
                DeliveryWizardController wizard;
                using (MainForm form = Start("<FIELD NAME=\"Price\">250000</FIELD>", out wizard, "Errors and omissions"))
                {
                    string revised = Path.Combine(m_dir, "Revised.xap");
                    File.WriteAllText(revised, "REVISED PACKAGE OF 12 ELM STREET");
                    wizard.SetHostPath(HostPath.WorkingXap, revised);
                    string mail = MailThroughTheEmailPage(form, wizard);
                    Assert.Contains("filename=Revised.xap", mail);
                    Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(revised)), mail);
                }
            }
        }

        [Fact]
        public void AReportWithAPlantedReviewError_StopsAtTheErrorsAndOmissionsPage()
        {
            using (new MercuryStandIn())
            {
                DeliveryWizardController wizard;
                using (MainForm form = Start("<FIELD NAME=\"Price\"></FIELD>", out wizard, "Errors and omissions"))
                {
                    Find<Button>(form, "btnNext").PerformClick();
                    Control log = form.Controls.Find("ucLog", true).Single(c => c.Visible);
                    Assert.True(PumpUntil(() => log.Text.Contains("e-mail delivery takes no override")), log.Text);
                    Assert.Equal("Errors and omissions", wizard.CurrentPage.Name);
                    Assert.False(Directory.Exists(Path.Combine(m_dir, "out")) && Directory.GetFiles(Path.Combine(m_dir, "out")).Any());
                    Assert.Equal("the wizard was closed before the report was sent.", wizard.NotDeliveredReason);
                }
            }
        }

        [Fact]
        public void StartedWithNoUser_TheWizardFindsTheOrdersOfTheUserOfTheProgramsSignIn()
        {
            using (new MercuryStandIn())
            {
                // what the program's sign-in (Startup) keeps of the user it signed in
                global::Mercury.Delivery.Program.oSettingsManager = SettingsManager.GetSettingsManager(ProductInfo.Applications.MercuryDesktop);
                global::Mercury.Delivery.Program.oSettingsManager.UserSettings.SetValue("UserLogin", "reviewer2");
                global::Mercury.Delivery.Program.oSettingsManager.UserSettings.SetValue("Password", "Review#2");
                try
                {
                    DeliveryWizardController wizard;
                    using (Start("<FIELD NAME=\"Price\">250000</FIELD>", out wizard, "Errors and omissions", false))
                        Assert.Equal(6002, wizard.GetSelectedOrder().ProductItemID);
                }
                finally { global::Mercury.Delivery.Program.oSettingsManager = null; }
            }
        }
    }
}
