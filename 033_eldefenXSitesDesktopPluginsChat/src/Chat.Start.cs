using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using eldefen.Common.PluginLib;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>A colleague's chat ID, the page to post them to as a lead, and the note sent with it.</summary>
    internal delegate void NameEmailLeadDelegate(string strID, string strURL, string strNote);

    /// <summary>Creates the toast shown for a colleague, wired to the given click handler.</summary>
    internal delegate frmToastBase ToastFactoryDelegate(string strID, frmToastBase.ToastClickedDelegate oToastClicked);

    /// <summary>
    /// The rest of the Chat plug-in: its start on first activation, the events it raises to the
    /// shell, and the helpers its handlers call.
    /// </summary>
    public partial class Chat
    {
        public delegate void PluginLoadedDelegate(PluginLoadedArgs args);
        public delegate void PluginErrorDelegate(PluginErrorArgs args);
        public delegate void ChatLoanApplicationDelegate(ChatLoanApplicationArgs args);

        /// <summary>Raised when the chat list is shown or hidden (logged in or out).</summary>
        public event PluginLoadedDelegate ChildLoaded;
        public event PluginErrorDelegate Error;
        /// <summary>A colleague is on a loan application.</summary>
        public event ChatLoanApplicationDelegate GotChatLoanApplication;

        private string m_strFullName = PLUGIN_NAME;
        private string m_strOrderProductCode;
        private Thread m_oSpawnerThread;

        /// <summary>The product ordering the expired licence offers (none is installed with the desktop).</summary>
        internal IOrderOcx OrderOcx;

        private clsSettings Settings
        {
            get { return m_oSettings; }
        }

        /// <summary>
        /// Creates the settings and the chat manager for the shell's user, reads the licence level
        /// from the server and starts the login the level allows.
        /// </summary>
        private void StartChat()
        {
            UserData oUserData = (UserData)m_oShell.UserData;

            string strStorage = m_oShell.GetStoragePath();
            m_strTempFolder = Path.Combine(strStorage, "Chat" + Path.DirectorySeparatorChar + "Temp");
            m_strChatFilesFolder = Path.Combine(strStorage, "Chat" + Path.DirectorySeparatorChar + "Files");
            m_strHistoryFolder = Path.Combine(strStorage, "Chat" + Path.DirectorySeparatorChar + "History");
            Directory.CreateDirectory(m_strTempFolder);
            Directory.CreateDirectory(m_strChatFilesFolder);
            Directory.CreateDirectory(m_strHistoryFolder);

            m_oSettings = new clsSettings(oUserData.Settings);
            m_oChatManager = new clsChatManager(oUserData, m_strChatFilesFolder);
            ctlColleagues1.ColleagueManager = m_oChatManager.ColleagueManager;
            m_oChatManager.ColleagueSelected += ChatManager_ColleagueSelected;
            // The conversation windows: what arrives on the connection's thread is shown on this
            // control's.
            m_oChatManager.MessageManager = new clsMessageManager(m_oChatManager, m_oSettings, m_strChatFilesFolder, m_strHistoryFolder);
            m_oChatManager.MessageManager.RequestInvoke += delegate(Delegate func, object[] args) { BeginInvoke(func, args); };
            this.ctlState1.StatusMessage = m_oSettings.StatusMessage;
            // The idle time counts from the start, and from each input the desktop gets.
            m_nLastTickCount = (uint)Environment.TickCount;
            Application.AddMessageFilter(this);

            // The licence timer and the login post their results to this control's window, so
            // they start once it has one.
            if (IsHandleCreated)
                StartLicensedChat(this, EventArgs.Empty);
            else
                HandleCreated += StartLicensedChat;
        }

        private void StartLicensedChat(object sender, EventArgs e)
        {
            HandleCreated -= StartLicensedChat;
            GetLicenseLevel();
            LoadChat();
        }

        private void OnChildLoaded(PluginLoadedArgs args)
        {
            if (ChildLoaded != null)
                ChildLoaded(args);
        }

        private void OnError(PluginErrorArgs args)
        {
            if (Error != null)
                Error(args);
        }

        private void OnGotChatLoanApplication(ChatLoanApplicationArgs args)
        {
            if (GotChatLoanApplication != null)
                GotChatLoanApplication(args);
        }

        /// <summary>
        /// Posts a known colleague to a lead page: their chat ID, name and the note.
        /// </summary>
        private void MapUser(string strID, string strURL, string strNote)
        {
            Colleague col = m_oChatManager.ColleagueManager[strID] as Colleague;
            System.Collections.Specialized.NameValueCollection oParams = new System.Collections.Specialized.NameValueCollection();
            oParams.Add("id", strID);
            oParams.Add("name", col != null ? col.FullName : strID);
            oParams.Add("note", strNote);
            clsChatManager.GetPasswordDataParameters(oParams, UserData.UserName, UserData.PasswordHash);

            clsNetworkManager oNet = new clsNetworkManager(strURL);
            oNet.Parameters = oParams;
            // The post is a note for the lead page: when the page cannot be reached, the chat goes on.
            ThreadPool.QueueUserWorkItem(delegate
            {
                try { oNet.RequestPage(); }
                catch (System.Net.WebException ex) { Trace.WriteLine("Lead page " + strURL + ": " + ex.Message); }
            });
        }

        /// <summary>
        /// Shows the toast the factory makes for a colleague; clicking it selects the colleague.
        /// </summary>
        private void PopupUserAction(string strID, ToastFactoryDelegate oFactory)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, ToastFactoryDelegate>(PopupUserAction), strID, oFactory);
                return;
            }

            frmToastBase frm = oFactory(strID, delegate(object sender, EventArgs e)
            {
                ctlColleague ctl = m_oChatManager.ColleagueManager.FindColleagueControl(strID);
                if (ctl != null)
                    ctlColleagues1.SelectColleague(ctl);
            });
            frm.ShowToast();
        }

        /// <summary>The toast saying that a colleague came online.</summary>
        private frmToastBase GetToast(string strID, frmToastBase.ToastClickedDelegate oToastClicked)
        {
            Colleague col = m_oChatManager.ColleagueManager[strID] as Colleague;
            frmToastBase frm = new frmColleagueToast(col != null ? col.FullName : strID, "is now online");
            frm.ToastClicked += oToastClicked;
            return frm;
        }

        /// <summary>
        /// Sends a shared file to a colleague (thread-pool work item). The arguments are, in order,
        /// the file, the share GUID, the colleague's ID and name.
        /// </summary>
        private void SendFileBackground(object oState)
        {
            string[] strArgs = (string[])oState;
            try
            {
                m_oChatManager.SendFile(strArgs[2], strArgs[0]);
            }
            catch (Exception ex)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    OnError(new PluginErrorArgs(m_strFullName, this, "File Sharing", "The file could not be sent to " + strArgs[3] + ".", ex));
                }));
            }
        }

        /// <summary>
        /// The pages of the user's XSites (the chat service's GetAWSPages), which a conversation
        /// with a web visitor offers to send the visitor to.
        /// </summary>
        private void LoadAWSPages()
        {
            UserData oUser = m_oChatManager.UserData;
            try
            {
                Common.WebServices.wsXSDChat.XMLResults oResult = WebServicesManager.XSDChat(oUser.Settings.WebSite).GetAWSPages(oUser.UserName, oUser.Password, "");
                if (!oResult.Success)
                {
                    Trace.WriteLine("GetAWSPages: " + oResult.Error);
                    return;
                }
                System.Xml.XmlDocument oDoc = new System.Xml.XmlDocument();
                oDoc.LoadXml(oResult.Data);
                List<clsSettings.AWSPage> lstPages = new List<clsSettings.AWSPage>();
                foreach (System.Xml.XmlNode n in oDoc.SelectNodes("pages/page"))
                    lstPages.Add(new clsSettings.AWSPage { PageID = int.Parse(n["id"].InnerText), PageName = n["name"].InnerText, PageURL = n["url"].InnerText, FileName = n["file"].InnerText });
                m_oSettings.AWSPages = lstPages;
            }
            catch (Exception ex) when (ex is System.Net.WebException || ex is System.Web.Services.Protocols.SoapException)
            {
                Trace.WriteLine("GetAWSPages: " + ex.Message);
            }
        }

        /// <summary>Opens a received file with the program registered for it.</summary>
        private void PreviewFile(string strFile, string strName)
        {
            Process.Start(strFile);
        }
    }
}
