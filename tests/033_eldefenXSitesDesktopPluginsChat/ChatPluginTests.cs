using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.Plugins.Chat;
using eldefen.XSitesDesktop.UI;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class ChatPluginTests
    {
        /// <summary>
        /// Runs the desktop with the Chat plug-in in its list and the eldefen server (the common
        /// settings' HOST) at strHost; oTest gets the window and the user. Modal dialogs other
        /// than the upgrade form are cancelled; upgrade forms are noted in lstUpgrades and closed.
        /// </summary>
        private static void WithChatDesktop(string strHost, UserData oUser, List<Form> lstUpgrades, Action<frmMain> oTest)
        {
            WithChatDesktop(strHost, oUser, lstUpgrades, new List<string>(), oTest);
        }

        /// <summary>As above; the titles of the cancelled dialogs go to lstCancelled.</summary>
        private static void WithChatDesktop(string strHost, UserData oUser, List<Form> lstUpgrades, List<string> lstCancelled, Action<frmMain> oTest)
        {
            XSitesServerFixture.UseWinFormsContext();
            string strRoot = Path.Combine(Path.GetTempPath(), "xsd_chat_" + Guid.NewGuid().ToString("N"));
            string strProgram = Path.Combine(strRoot, "program");
            Directory.CreateDirectory(strProgram);
            string strOldRoot = CommonSettings.SettingsRoot;
            Timer tmrDialogs = new Timer { Interval = 100 };
            try
            {
                CommonSettings.SettingsRoot = Path.Combine(strRoot, "settings");
                CommonSettings oCommon = new CommonSettings(ProductInfo.Applications.XSitesDesktop);
                oCommon.SetValue(CommonSettings.COMMON_SETTINGS_NODE, "HOST", strHost);
                oCommon.SaveSettings();

                // The plug-in, the stand-ins it is built on, and its entry in the plug-in list.
                foreach (Type t in new[] { typeof(Chat), typeof(Coversant.SoapBox.Core.JabberID), typeof(SkySoftware.FileViewControl.FileViewMode) })
                    File.Copy(t.Assembly.Location, Path.Combine(strProgram, Path.GetFileName(t.Assembly.Location)));
                File.WriteAllText(Path.Combine(strProgram, frmMain.PLUGIN_XML_FILE),
                    "<DynamicPlugins><DynamicPlugin Name=\"Chat\" Type=\"eldefen.XSitesDesktop.Plugins.Chat.Chat, eldefen.XSitesDesktop.Plugins.Chat\" PreLoaded=\"false\">"
                    + "<PathToFile>/eldefen.XSitesDesktop.Plugins.Chat.dll</PathToFile></DynamicPlugin></DynamicPlugins>");
                oUser.Settings = new XSDSettings(Path.Combine(strProgram, "Settings.xml"));

                tmrDialogs.Tick += delegate
                {
                    foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (frm is frmUpgrade)
                        {
                            lstUpgrades.Add(frm);
                            frm.Close();
                        }
                        else if (frm.Modal)
                        {
                            lstCancelled.Add(frm.Text);
                            frm.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                using (frmMain oMain = new frmMain(oUser.Settings, oUser, strProgram))
                {
                    oMain.Show();
                    tmrDialogs.Start();
                    oTest(oMain);
                }
            }
            finally
            {
                tmrDialogs.Dispose();
                CommonSettings.SettingsRoot = strOldRoot;
                try { Directory.Delete(strRoot, true); } catch (IOException) { }
            }
        }

        /// <summary>Chooses the Chat tab and returns the plug-in it shows.</summary>
        private static Chat OpenChatTab(frmMain oMain)
        {
            XSDTabStrip oTabs = oMain.Controls.OfType<XSDTabStrip>().Single();
            oTabs.SelectedTab = oTabs.Tabs.Single(t => t.Text == "Chat");
            return (Chat)oMain.Controls.OfType<Panel>().Single(p => p.Controls.Count == 1).Controls[0];
        }

        private static Control Named(Control oParent, string strName)
        {
            return oParent.Controls.Cast<Control>().Single(c => c.Name == strName);
        }

        /// <summary>
        /// The desktop lists the Chat plug-in; choosing its tab loads it, it asks the eldefen
        /// server (the stand-in, which knows no paid chat licence) for its licence level, runs as
        /// an ended demo: it shows "Demo time ended" and the upgrade form.
        /// </summary>
        [Fact]
        public void ChatTab_Loads_AndOffersTheUpgrade_WhenChatIsNotPaidFor()
        {
            List<Form> lstUpgrades = new List<Form>();
            UserData oUser = new UserData { UserName = "amy", Password = "secret" };
            using (XSitesServerFixture oServer = new XSitesServerFixture())
                WithChatDesktop(oServer.Server.BaseUrl.TrimEnd('/'), oUser, lstUpgrades, delegate(frmMain oMain)
                {
                    Chat oChat = OpenChatTab(oMain);

                    Assert.True(XSitesServerFixture.PumpUntil(() => lstUpgrades.Count > 0, 20000), "no upgrade form");
                    Assert.Equal("Demo time ended", Named(oChat, "lblNoLogin").Text);
                    // The notice is what the tab shows: the loading label no longer covers it.
                    Assert.True(Named(oChat, "lblNoLogin").Visible);
                    Assert.False(Named(oChat, "lblLoading").Visible);
                });
        }

        /// <summary>An address on 127.0.0.1 where nothing listens.</summary>
        private static string ClosedHost()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string strHost = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return strHost;
        }

        /// <summary>
        /// The XMPP server refuses a wrong password: the plug-in asks for the login again instead
        /// of showing the colleague list; the demo ends all the same.
        /// </summary>
        [Fact]
        public void ChatTab_AsksForTheLoginAgain_WhenTheXmppServerRefusesIt()
        {
            List<Form> lstUpgrades = new List<Form>();
            List<string> lstCancelled = new List<string>();
            using (ProsodyFixture oXmpp = new ProsodyFixture("amy", "secret"))
            {
                UserData oUser = new UserData { UserName = "amy", Password = "wrong", ChatServer = "localhost:" + oXmpp.Port };
                WithChatDesktop(ClosedHost(), oUser, lstUpgrades, lstCancelled, delegate(frmMain oMain)
                {
                    Chat oChat = OpenChatTab(oMain);
                    List<PluginLoadedArgs> lstLoaded = new List<PluginLoadedArgs>();
                    oChat.ChildLoaded += delegate(PluginLoadedArgs args) { lstLoaded.Add(args); };

                    Assert.True(XSitesServerFixture.PumpUntil(() => lstCancelled.Contains("Chat Login"), 10000), "no login dialog");
                    Assert.Empty(lstLoaded);
                    Assert.False(Named(oChat, "ctlColleagues1").Visible);
                    // The demo still ends on time.
                    Assert.True(XSitesServerFixture.PumpUntil(() => lstUpgrades.Count > 0, 15000), "the demo did not end");
                });
            }
        }
    }
}
