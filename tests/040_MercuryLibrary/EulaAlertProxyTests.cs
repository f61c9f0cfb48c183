/*
 * Exercises Mercury.Library's license-agreement dialog, its alert form and its proxy settings
 * readers. The dialog and alert tests start a MercuryStandIn server and run the code that opens a
 * modal form through RunModal. RunModal's callback fires once the form is visible and reads or
 * clicks its controls, and the test then checks what the server recorded. The proxy tests change
 * WebRequest.DefaultWebProxy and, for the automatic settings, values under the current user's
 * Internet Settings registry key. Both are put back in finally blocks, so later tests see the
 * machine as it was.
 */
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using Eldefen.Mercury;
using Mercury.Library;
using Mercury.Library.Classes;
using Mercury.Library.Controls;
using Mercury.Library.Proxy;
using Mercury.Library.Proxy.Configurations;
using Xunit;

namespace eldefen.Tests
{
    // Shares the Mercury.Library URL settings and the system proxy: never run beside the other 040 tests.
    [Collection("Mercury.Library")]
    public class EulaAlertProxyTests
    {
        /// <summary>
        /// Searches the whole control tree of the form, since searchAllChildren is true, and takes
        /// the first match. A name with no match makes the [0] index throw
        /// IndexOutOfRangeException, which fails the test.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void EulaDialogShowsTheAgreementAndAgreeingRecordsIt()
        {
            using (new MercuryStandIn())
            {
                var user = new MercUser { UserName = "appraiser1", Password = "Secret#1" };
                string shown = null;
                bool textHasRoom = false;
                // CheckEula runs on RunModal's STA thread. The callback fills shown and
                // textHasRoom while the dialog is open, and they are read here only after
                // RunModal's Join has returned.
                bool passed = MercuryStandIn.RunModal<EulaDialog, bool>(() => EulaDialog.CheckEula(user), dlg =>
                {
                    shown = Find<RichTextBox>(dlg, "rtbEula").Text;
                    // the header keeps its own height: the text takes at least half the window
                    textHasRoom = Find<RichTextBox>(dlg, "rtbEula").Height * 2 >= dlg.ClientSize.Height;
                    // The click ends the modal loop so CheckEula can return; without it RunModal
                    // would throw TimeoutException after 20 s.
                    Find<Button>(dlg, "btnAgree").PerformClick();
                });
                Assert.True(passed);
                Assert.Contains("END USER LICENSE AGREEMENT (version 3)", shown);
                Assert.True(textHasRoom, "the agreement's text box has no room beside the header");

                // Asks the server directly, without any dialog, what appraiser1 has agreed to. The
                // second CheckEula call below depends on this recorded version 3.
                var after = WebServices._MercuryDesktopSvc_Mercury().GetLicenseAgreement("appraiser1", "Secret#1", false);
                Assert.Equal(3, after.LatestVersionAgreedTo);
                Assert.Null(after.LicenseAgreement);
                // Agreed already: no dialog, the gate opens.
                Assert.True(EulaDialog.CheckEula(user));
            }
        }

        [Fact]
        public void CancellingTheEulaKeepsTheSoftwareLockedAndRecordsNothing()
        {
            using (new MercuryStandIn())
            {
                var user = new MercUser { UserName = "appraiser1", Password = "Secret#1" };
                // Cancel makes CheckEula return false. The version then still reads 0, because
                // each MercuryStandIn starts from a fresh copy of the seed data.
                bool passed = MercuryStandIn.RunModal<EulaDialog, bool>(() => EulaDialog.CheckEula(user), dlg => Find<Button>(dlg, "btnCancel").PerformClick());
                Assert.False(passed);
                Assert.Equal(0, WebServices._MercuryDesktopSvc_Mercury().GetLicenseAgreement("appraiser1", "Secret#1", false).LatestVersionAgreedTo);
            }
        }

        [Fact]
        public void AlertCheckerShowsTheAlertFromTheServer()
        {
            using (var standIn = new MercuryStandIn())
            {
                string text = null, subject = null;
                MercuryStandIn.RunModal<FrmMercAlert, object>(() =>
                {
                    // The alert address lies on the running server, so ShowAlert loads the page
                    // from it. The body returns null only to fit RunModal's result type.
                    new MercuryAlertChecker().ShowAlert(standIn.Server.BaseUrl + "alerts/maintenance.htm", "Scheduled maintenance");
                    return null;
                }, form => { text = form.AlertText; subject = form.Subject; form.Close(); });
                Assert.Contains("unavailable on Sunday from 01:00 to 03:00", text);
                Assert.Equal("Scheduled maintenance", subject);
            }
        }

        [Fact]
        public void ProxyDetectionWithoutAndWithAManualProxy()
        {
            // DefaultWebProxy is process-wide, so the saved value is put back in finally even when
            // an assert fails.
            IWebProxy saved = WebRequest.DefaultWebProxy;
            try
            {
                // A WebProxy with no address: no proxy is reported, and the manual address and
                // port read as null.
                WebRequest.DefaultWebProxy = new WebProxy();
                Assert.False(Status.IsProxyEnabled);
                Assert.False(ManualConfiguration.ProxyServerEnabled);
                Assert.Null(ManualConfiguration.ProxyServerAddress);
                Assert.Null(ManualConfiguration.ProxyServerPort);

                // ManualConfiguration reads from the default proxy. Its address, its port (given
                // back as text) and its local bypass all follow this object.
                WebRequest.DefaultWebProxy = new WebProxy("10.1.2.3", 3128) { BypassProxyOnLocal = true };
                Assert.True(Status.IsProxyEnabled);
                Assert.True(ManualConfiguration.ProxyServerEnabled);
                Assert.Equal("10.1.2.3", ManualConfiguration.ProxyServerAddress);
                Assert.Equal("3128", ManualConfiguration.ProxyServerPort);
                Assert.True(ManualConfiguration.BypassProxyServerForLocalAddresses);
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
            }
        }

        [Fact]
        public void AutoDetectAndScriptAreTheSystemsSettings()
        {
            // The per-user key that holds DefaultConnectionSettings; its parent key, Internet
            // Settings, holds AutoConfigURL.
            const string path = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Connections";
            IWebProxy saved = WebRequest.DefaultWebProxy;
            // The first key of the path that is not there yet, which the test takes away again.
            string[] names = path.Split('\\');
            // For n from 1 to 6 it joins the first n names, so n = 2 gives Software\Microsoft. It
            // keeps the first of these that OpenSubKey cannot open, and gives null when the whole
            // path already exists, in which case finally deletes no key.
            string made = Enumerable.Range(1, names.Length).Select(n => string.Join(@"\", names, 0, n)).FirstOrDefault(k => Registry.CurrentUser.OpenSubKey(k) == null);
            // CreateSubKey opens the key for writing and creates any missing parents, so made has
            // to be found before this line.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(path);
            RegistryKey settingsKey = Registry.CurrentUser.CreateSubKey(path.Substring(0, path.LastIndexOf('\\')));
            // Each old value is null when it is absent; finally uses that to choose between
            // writing it back and deleting it.
            object old = key.GetValue("DefaultConnectionSettings"), oldScript = settingsKey.GetValue("AutoConfigURL");
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy();
                // Version, counter, then the flags: 1 direct, 9 direct with auto-detect.
                key.SetValue("DefaultConnectionSettings", new byte[] { 0x46, 0, 0, 0, 2, 0, 0, 0, 1, 0, 0, 0 }, RegistryValueKind.Binary);
                Assert.False(AutomaticConfiguration.AutomaticallyDetectSettings);
                key.SetValue("DefaultConnectionSettings", new byte[] { 0x46, 0, 0, 0, 3, 0, 0, 0, 9, 0, 0, 0 }, RegistryValueKind.Binary);
                Assert.True(AutomaticConfiguration.AutomaticallyDetectSettings);

                // 5: direct with a configuration script, at the address AutoConfigURL.
                settingsKey.SetValue("AutoConfigURL", "http://proxy.example/proxy.pac");
                // AutoConfigURL is written while the flags still hold the auto-detect value 9. The
                // script stays off and its address null, so the address is reported only while the
                // flags ask for a script.
                Assert.False(AutomaticConfiguration.UseAutomaticConfigurationScript);
                Assert.Null(AutomaticConfiguration.AutomaticConfigurationScriptAddress);
                key.SetValue("DefaultConnectionSettings", new byte[] { 0x46, 0, 0, 0, 4, 0, 0, 0, 5, 0, 0, 0 }, RegistryValueKind.Binary);
                Assert.True(AutomaticConfiguration.UseAutomaticConfigurationScript);
                Assert.Equal("http://proxy.example/proxy.pac", AutomaticConfiguration.AutomaticConfigurationScriptAddress);
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
                // Puts back the binary value as it was, or removes it if the test added it.
                // DeleteValue's false argument keeps a missing value from throwing.
                if (old != null)
                    key.SetValue("DefaultConnectionSettings", old, RegistryValueKind.Binary);
                else
                    key.DeleteValue("DefaultConnectionSettings", false);
                if (oldScript != null)
                    settingsKey.SetValue("AutoConfigURL", oldScript);
                else
                    settingsKey.DeleteValue("AutoConfigURL", false);
                // Both keys are closed before DeleteSubKeyTree removes whatever part of the path
                // the test created.
                key.Close();
                settingsKey.Close();
                if (made != null)
                    Registry.CurrentUser.DeleteSubKeyTree(made, false);
            }
        }
    }
}
