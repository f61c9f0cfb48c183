using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Coversant.SoapBox.Core;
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
            WithChatDesktop(strHost, oUser, lstUpgrades, lstCancelled, null, oTest);
        }

        /// <summary>As above; oAnswer answers a modal dialog first (true when it did); strWebSite: the XSites site.</summary>
        private static void WithChatDesktop(string strHost, UserData oUser, List<Form> lstUpgrades, List<string> lstCancelled, Func<Form, bool> oAnswer, Action<frmMain> oTest, string strWebSite = null)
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
                if (strWebSite != null)
                    oUser.Settings.WebSite = strWebSite;

                tmrDialogs.Tick += delegate
                {
                    foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (frm.Modal && oAnswer != null && oAnswer(frm))
                            continue;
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
    
        /// <summary>
        /// Starts the plug-in of the tab behind its licence check: once the check has run (an
        /// ended demo here), the test itself sets a licence running for an hour; then waits for
        /// the colleague list (logged in).
        /// </summary>
        private static Chat StartLicensed(frmMain oMain)
        {
            Chat oChat = OpenChatTab(oMain);
            Assert.True(XSitesServerFixture.PumpUntil(() => Named(oChat, "lblLoading").Visible || Named(oChat, "ctlColleagues1").Visible, 10000), "the licence check did not run");
            FieldInfo fiLevel = typeof(Chat).GetField("m_nLicenseLevel", BindingFlags.NonPublic | BindingFlags.Instance);
            fiLevel.SetValue(oChat, Enum.Parse(fiLevel.FieldType, "Licensed"));
            typeof(Chat).GetField("m_dtLicenseExpire", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(oChat, DateTime.Now.AddHours(1));
            Assert.True(XSitesServerFixture.PumpUntil(() => Named(oChat, "ctlColleagues1").Visible, 15000), "no login");
            return oChat;
        }

        private static void Raise(Control c, string strEvent)
        {
            typeof(Control).GetMethod("On" + strEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static frmChatWindow ChatWindow(string strID)
        {
            return Application.OpenForms.OfType<frmChatWindow>().FirstOrDefault(f => f.ChatID == strID && f.Visible);
        }

        private static void Send(frmChatWindow win, string strText)
        {
            win.Controls.Find("txtMessage", true)[0].Text = strText;
            Raise(win.Controls.Find("btnSend", true)[0], "Click");
        }

        private static string Conversation(string strID)
        {
            frmChatWindow win = ChatWindow(strID);
            return win == null ? "" : win.Controls.Find("txtChat", true)[0].Text;
        }

        /// <summary>
        /// Runs amy's and ben's desktops (the chat started behind its licence on each) on a
        /// prosody of their own; oAnswer answers their dialogs. The connections end afterwards.
        /// </summary>
        private static void WithTwoChats(Func<Form, bool> oAnswer, Action<frmMain, Chat, frmMain, Chat> oTest)
        {
            string strHost = ClosedHost();
            using (ProsodyFixture oXmpp = new ProsodyFixture("amy", "secret", "ben", "secret"))
            try
            {
                // amy's user name comes from the Chat Login dialog (AnswerAdd).
                UserData oAmy = new UserData { UserName = "", Password = "secret", ChatServer = "localhost:" + oXmpp.Port };
                UserData oBen = new UserData { UserName = "ben", Password = "secret", ChatServer = "localhost:" + oXmpp.Port };
                WithChatDesktop(strHost, oAmy, new List<Form>(), new List<string>(), oAnswer, delegate(frmMain oMainA)
                {
                    Chat oA = StartLicensed(oMainA);
                    WithChatDesktop(strHost, oBen, new List<Form>(), new List<string>(), oAnswer, delegate(frmMain oMainB)
                    {
                        Chat oB = StartLicensed(oMainB);
                        try
                        {
                            oTest(oMainA, oA, oMainB, oB);
                        }
                        finally
                        {
                            foreach (Chat oChat in new[] { oA, oB })
                                ((clsChatManager)typeof(Chat).GetField("m_oChatManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oChat)).CloseConnection();
                        }
                    });
                });
            }
            finally
            {
                foreach (Form frm in Application.OpenForms.Cast<Form>().Where(f => f is frmChatWindow || f is frmToastBase).ToList())
                    frm.Dispose();
            }
        }

        /// <summary>Answers amy's Chat Login and Add Colleague (ben's address), and ben's question with bAccept.</summary>
        private static bool AnswerAdd(Form frm, bool bAccept)
        {
            if (frm.Text == "Chat Login")
            {
                frm.Controls.OfType<TextBox>().ElementAt(1).Text = "amy";
                frm.DialogResult = DialogResult.OK;
            }
            else if (frm.GetType().Name == "frmSoapBoxConnect")
            {
                frm.Controls.OfType<TextBox>().Single().Text = "ben@localhost";
                frm.DialogResult = DialogResult.OK;
            }
            else if (frm.Text == "Add Colleague")
                frm.DialogResult = bAccept ? DialogResult.Yes : DialogResult.No;
            else
                return false;
            return true;
        }

        /// <summary>Answers as AnswerAdd, and amy's Share a File with strFile.</summary>
        private static Func<Form, bool> AnswerShare(string strFile)
        {
            return delegate(Form frm)
            {
                if (frm.GetType().Name != "ChatFileShare")
                    return AnswerAdd(frm, true);
                frm.Controls.OfType<TextBox>().Single().Text = strFile;
                frm.DialogResult = DialogResult.OK;
                return true;
            };
        }

        /// <summary>
        /// Two desktops on one prosody: amy (her name given at the Chat Login) adds ben, ben
        /// accepts, each sees the other online; amy double-clicks ben and writes under her name,
        /// ben's window opens with it and ben answers; amy shares a file that arrives in ben's chat
        /// files; a click on ben's name selects him and amy removes ben, who loses amy too.
        /// </summary>
        [Fact]
        public void TwoColleagues_Add_Chat_ShareAFile_AndRemove()
        {
            string strFile = Path.Combine(Path.GetTempPath(), "shared_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(strFile, "appraisal notes for ben");
            try
            {
                WithTwoChats(AnswerShare(strFile), delegate(frmMain oMainA, Chat oA, frmMain oMainB, Chat oB)
                {
                    Raise(Named(oA, "pnlButtons").Controls["btnAddColleague"], "Click");
                    Assert.True(XSitesServerFixture.PumpUntil(() => oA.ColleagueManager.UserIsOnline("ben@localhost") && oB.ColleagueManager.UserIsOnline("amy@localhost"), 15000), "not online to each other");

                    ctlColleague oBen = oA.ColleagueManager.FindColleagueControl("ben@localhost");
                    Raise(oBen.Controls["lblName"], "DoubleClick");
                    Assert.NotNull(ChatWindow("ben@localhost"));
                    Send(ChatWindow("ben@localhost"), "Hello Ben, the report is ready");
                    Assert.Contains("amy: Hello Ben, the report is ready", Conversation("ben@localhost"));
                    Assert.True(XSitesServerFixture.PumpUntil(() => Conversation("amy@localhost").Contains("Hello Ben, the report is ready"), 10000), "ben did not get the message");
                    Send(ChatWindow("amy@localhost"), "Thanks Amy");
                    Assert.True(XSitesServerFixture.PumpUntil(() => Conversation("ben@localhost").Contains("Thanks Amy"), 10000), "amy did not get the answer");

                    Raise(Named(oA, "pnlButtons").Controls["btnFileSharing"], "Click");
                    string strArrived = Path.Combine(oMainB.GetStoragePath(), "Chat", "Files", Path.GetFileName(strFile));
                    Assert.True(XSitesServerFixture.PumpUntil(() => Conversation("amy@localhost").Contains("Received the file " + Path.GetFileName(strFile)), 10000), "no file");
                    // The window's pause over, ben's desktop announces the file with its toast.
                    Assert.True(XSitesServerFixture.PumpUntil(() => Application.OpenForms.OfType<frmFileToast>().Any(), 10000), "no toast for the file");
                    Assert.Equal("appraisal notes for ben", File.ReadAllText(strArrived));
                    File.Delete(strArrived);
                    File.Delete(Path.Combine(oMainA.GetStoragePath(), "Chat", "Files", "ben@localhost", Path.GetFileName(strFile)));

                    Raise(oBen.Controls["lblName"], "Click");
                    oA.GetMenuItems().Single(m => m.Path == @"Chat\Delete Colleague").MenuItem.RaiseClick();
                    Assert.Null(oA.ColleagueManager.FindColleagueControl("ben@localhost"));
                    Assert.True(XSitesServerFixture.PumpUntil(() => oB.ColleagueManager.FindColleagueControl("amy@localhost") == null, 10000), "ben still lists amy");
                });
            }
            finally
            {
                File.Delete(strFile);
            }
        }

        /// <summary>
        /// amy shares a file with ben: her Resend All Files window lists it, and ben's requests
        /// (from a client of the test's own logged in as ben) for the list, the file and its
        /// deletion are answered from the files amy shares with him.
        /// </summary>
        [Fact]
        public void AColleaguesFileRequests_AreAnswered_AndResendAllFilesListsTheSharedFiles()
        {
            string strFile = Path.Combine(Path.GetTempPath(), "shared_" + Guid.NewGuid().ToString("N") + ".txt");
            string strSave = Path.Combine(Path.GetTempPath(), "probe_" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(strFile, "comparables for ben");
            string strName = Path.GetFileName(strFile);
            try
            {
                WithTwoChats(AnswerShare(strFile), delegate(frmMain oMainA, Chat oA, frmMain oMainB, Chat oB)
                {
                    Raise(Named(oA, "pnlButtons").Controls["btnAddColleague"], "Click");
                    Assert.True(XSitesServerFixture.PumpUntil(() => oA.ColleagueManager.UserIsOnline("ben@localhost"), 15000), "ben not online");
                    Raise(Named(oA, "pnlButtons").Controls["btnFileSharing"], "Click");
                    string strShared = Path.Combine(oMainA.GetStoragePath(), "Chat", "Files", "ben@localhost", strName);
                    Assert.True(XSitesServerFixture.PumpUntil(() => File.Exists(strShared), 10000), "not shared");
                    Raise(oA.ColleagueManager.FindColleagueControl("ben@localhost").Controls["lblName"], "DoubleClick");
                    Raise(ChatWindow("ben@localhost").Controls.Find("btnFileSharing", true)[0], "Click");
                    using (frmFileSharing frm = Application.OpenForms.OfType<frmFileSharing>().Single())
                        Assert.True(((ListView)frm.Controls.Find("fileView1", true)[0]).Items.ContainsKey(strName), "Resend All Files lists nothing");

                    Coversant.SoapBox.Base.Session oProbe = ProsodyFixture.Client(int.Parse(oA.UserData.ChatServer.Split(':')[1]), "ben@localhost", "secret", "probe", strSave);
                    List<clsFileListResponse> lstLists = new List<clsFileListResponse>();
                    string strReceived = null;
                    oProbe.AddPacketHandler(typeof(clsFileListResponse), p => lstLists.Add((clsFileListResponse)p));
                    oProbe.FileReceived += (from, f) => strReceived = f;
                    JabberID oAmy = new JabberID("amy@localhost/XSitesDesktop");
                    oProbe.SendAndForget(new clsFileListRequest(oAmy, null));
                    Assert.True(XSitesServerFixture.PumpUntil(() => lstLists.Count > 0, 10000), "no file list");
                    Assert.Contains(strName, lstLists[0].FileList.Select(i => i.FileName));
                    oProbe.SendAndForget(new clsFileRequest(oAmy, null, strName));
                    Assert.True(XSitesServerFixture.PumpUntil(() => strReceived != null, 10000), "no file");
                    Assert.Equal("comparables for ben", File.ReadAllText(strReceived));
                    oProbe.SendAndForget(new clsFileDeleteRequest(oAmy, null, strName));
                    Assert.True(XSitesServerFixture.PumpUntil(() => !File.Exists(strShared), 10000), "not deleted");
                    oProbe.Disconnect();
                    // What ben's desktop received.
                    Assert.True(XSitesServerFixture.PumpUntil(() => File.Exists(Path.Combine(oMainB.GetStoragePath(), "Chat", "Files", strName)) && Application.OpenForms.OfType<frmFileToast>().Any(), 10000), "ben got no file");
                    File.Delete(Path.Combine(oMainB.GetStoragePath(), "Chat", "Files", strName));
                });
            }
            finally
            {
                File.Delete(strFile);
                try { Directory.Delete(strSave, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Chat > Options opens the desktop's options dialog on the Chat page; changing to Away
        /// when idle for 1 second, chosen there, is kept where the chat reads it, and the chat
        /// goes Away.
        /// </summary>
        [Fact]
        public void ChatOptions_ChangeToAwayWhenIdle_IsFollowed()
        {
            Func<Form, bool> oAnswer = delegate(Form frm)
            {
                if (frm.Text != "Options")
                    return false;
                Control ctlPage = frm.Controls.Find("Chat", true)[0].Controls[0];
                ((CheckBox)ctlPage.Controls["chkChangeToAwayIdle"]).Checked = true;
                ctlPage.Controls["cboChangeToAwayTime"].Text = "1";
                frm.DialogResult = DialogResult.OK;
                return true;
            };
            using (ProsodyFixture oXmpp = new ProsodyFixture("amy", "secret"))
            {
                UserData oUser = new UserData { UserName = "amy", Password = "secret", ChatServer = "localhost:" + oXmpp.Port };
                WithChatDesktop(ClosedHost(), oUser, new List<Form>(), new List<string>(), oAnswer, delegate(frmMain oMain)
                {
                    Chat oChat = StartLicensed(oMain);
                    oChat.GetMenuItems().Single(m => m.Path == @"Chat\Options").MenuItem.RaiseClick();
                    Assert.Equal("1", oUser.Settings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, ctlSettingsOptionsPage.COMBO_CHANGE_TO_AWAY_TIME));
                    Assert.True(XSitesServerFixture.PumpUntil(() => ((ctlState)Named(oChat, "ctlState1")).State == ctlState.OnlineState.Away, 10000), "not away");
                    ((clsChatManager)typeof(Chat).GetField("m_oChatManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oChat)).CloseConnection();
                });
            }
        }

        /// <summary>
        /// A web visitor (a client of the test's own) announces itself and writes: it shows in the
        /// web list, the conversation opens with the XSite's pages (the chat service's
        /// GetAWSPages) to send the visitor to, waiting for the visitor's page; the page does not
        /// collect the request in time, so the request goes to the web chat server again; once the
        /// page collects it, the conversation is confirmed.
        /// </summary>
        [Fact]
        public void AWebVisitor_IsListed_AndTheRequestGoesAgain_UntilThePageConfirms()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            using (ProsodyFixture oXmpp = new ProsodyFixture("demo", "demo", "visitor", "secret"))
            {
                oServer.Server.WebChatWait = 1500;
                UserData oUser = new UserData { UserName = "demo", Password = "demo", ChatServer = "localhost:" + oXmpp.Port };
                WithChatDesktop(ClosedHost(), oUser, new List<Form>(), new List<string>(), null, delegate(frmMain oMain)
                {
                    Chat oChat = StartLicensed(oMain);
                    Coversant.SoapBox.Base.Session oVisitor = ProsodyFixture.Client(oXmpp.Port, "visitor@localhost", "secret", "web", Path.GetTempPath());
                    JabberID oDemo = new JabberID("demo@localhost/XSitesDesktop");
                    oVisitor.SendAndForget(new Coversant.SoapBox.Core.Presence.PresencePacket { To = oDemo });
                    oVisitor.SendAndForget(new Coversant.SoapBox.Core.Message.ChatMessagePacket { To = oDemo, Body = "Do you appraise condos?" });

                    Assert.True(XSitesServerFixture.PumpUntil(() => Conversation("visitor@localhost").Contains("Do you appraise condos?"), 10000), "no conversation");
                    Assert.NotNull(oChat.ColleagueManager.WebColleagues.GetColleagueControl("visitor@localhost"));
                    frmChatWindow win = ChatWindow("visitor@localhost");
                    Assert.Contains("Order an Appraisal [http://demo.xsite.example/order.html]", ((ComboBox)win.Controls.Find("cboPages", true)[0]).Items.Cast<string>());
                    Assert.False(win.Controls.Find("txtMessage", true)[0].Enabled);

                    Assert.True(XSitesServerFixture.PumpUntil(() => oServer.Server.WebChatRequests.Descendants("request").Count() >= 2, 10000), "not sent again");
                    Assert.Contains("Confirmation has not been received from the client", Conversation("visitor@localhost"));
                    using (WebClient oPage = new WebClient())
                        Assert.Contains("<HiddenName>demo</HiddenName>", oPage.DownloadString(oServer.Server.BaseUrl + "webchat?id=visitor@localhost&page=index.html"));
                    Assert.True(XSitesServerFixture.PumpUntil(() => win.Controls.Find("txtMessage", true)[0].Enabled, 10000), "not confirmed");
                    oVisitor.Disconnect();
                    ((clsChatManager)typeof(Chat).GetField("m_oChatManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oChat)).CloseConnection();
                }, oServer.Server.Site);
            }
        }

        /// <summary>Ben refuses amy's request: amy's list drops ben again, and ben never lists amy.</summary>
        [Fact]
        public void AColleagueWhoRefuses_IsDroppedAgain()
        {
            WithTwoChats(frm => AnswerAdd(frm, false), delegate(frmMain oMainA, Chat oA, frmMain oMainB, Chat oB)
            {
                Raise(Named(oA, "pnlButtons").Controls["btnAddColleague"], "Click");
                Assert.NotNull(oA.ColleagueManager.FindColleagueControl("ben@localhost"));
                Assert.True(XSitesServerFixture.PumpUntil(() => oA.ColleagueManager.FindColleagueControl("ben@localhost") == null, 15000), "amy still lists ben");
                Assert.False(oB.ColleagueManager.Contains("amy@localhost"));
            });
        }
    }
}
