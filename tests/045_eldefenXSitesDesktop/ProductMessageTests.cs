/*
 * Points the product message client's settings at a local server and checks that a message shows
 * once in the main window's message box and does not come back on later polls. A timer answers
 * each box with OK and counts it. PumpUntil runs the message loop until its condition holds or its
 * time runs out.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.ProductMessages;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.UI;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class ProductMessageTests
    {
        /// <summary>
        /// The ProductMessages settings of 018 (URL, poll rate) pointed at the stand-in.
        /// </summary>
        internal static void PointProductMessagesAt(string strUrl, int nPollSeconds)
        {
            // The Settings class is not public, so it is found by name and its static Default
            // property is read by reflection.
            ApplicationSettingsBase oSettings = (ApplicationSettingsBase)typeof(Messages).Assembly
                .GetType("eldefen.Common.ProductMessages.Properties.Settings").GetProperty("Default").GetValue(null, null);
            oSettings["eldefen_Common_ProductMessages_wsProductMessages_ProductMessages"] = strUrl;
            // With a rate of 1, as passed by the test below, the later waits span several polls.
            oSettings["PollRate"] = nPollSeconds;
        }

        [Fact]
        public void ProductMessage_FromTheServer_ShowsInTheMainWindow_OnceHandled()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                PointProductMessagesAt(oServer.Server.ProductMessagesUrl, 1);
                string strProgram = Path.Combine(oServer.DataDir, "prog");
                Directory.CreateDirectory(strProgram);
                // frmMain reads its plug-in list from this file in the program folder, and an
                // empty DynamicPlugins element gives it none.
                File.WriteAllText(Path.Combine(strProgram, frmMain.PLUGIN_XML_FILE), "<DynamicPlugins/>");

                int nShown = 0;
                string strTitle = null, strText = null;
                Timer tmrAnswer = new Timer { Interval = 50 };
                tmrAnswer.Tick += delegate
                {
                    // OfType picks only the message box and skips the other open forms, including
                    // frmMain.
                    Form oBox = Application.OpenForms.OfType<eldefen.XSitesDesktop.Common.MessageBox>().FirstOrDefault();
                    if (oBox == null)
                        return;
                    nShown++;
                    strTitle = oBox.Text;
                    strText = string.Join("|", oBox.Controls.OfType<Label>().Select(l => l.Text));
                    // Setting DialogResult closes the modal box. The timer keeps running, so any
                    // later box would be counted as well.
                    oBox.DialogResult = DialogResult.OK;
                };
                tmrAnswer.Start();

                using (frmMain oMain = new frmMain(new XSDSettings(Path.Combine(strProgram, "Settings.xml")), new UserData(), strProgram))
                {
                    oMain.Show();
                    oMain.StartProductMessages();
                    Assert.True(XSitesServerFixture.PumpUntil(() => nShown > 0, 10000));
                    Assert.Equal("Welcome to XSites Desktop", strTitle);
                    Assert.Contains("whatsnew.html", strText);

                    // Handled messages are reported back, so later polls do not bring it again.
                    int nAfterFirstPoll = -1;
                    // The condition is never true, so each call simply pumps for its full time.
                    // The count is read after 1.5 seconds and compared again 2.5 seconds later, a
                    // span that covers more polls.
                    XSitesServerFixture.PumpUntil(() => false, 1500);
                    nAfterFirstPoll = nShown;
                    XSitesServerFixture.PumpUntil(() => false, 2500);
                    Assert.Equal(nAfterFirstPoll, nShown);
                    oMain.Close();
                }
                tmrAnswer.Stop();
            }
        }
    }
}
