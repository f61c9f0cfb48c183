using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Client;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.IQ.Roster;
using Coversant.SoapBox.Core.Message;
using Coversant.SoapBox.Core.Presence;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The plug-in's chat session: logs the user in at their chat (XMPP) server through
    /// clsConnection, sends their presence and status message, and holds the colleague manager,
    /// the connection manager that sends on the connection, and the message manager of the
    /// conversation windows. Packets the connection receives go to the colleague manager
    /// (presence, subscriptions, roster) and to the message manager (messages, typing, files).
    /// </summary>
    internal class clsChatManager
    {
        public delegate void ChatLoginExceptionDelegate(Exception ex);
        public delegate void NoParamsDelegate();
        public delegate void FileTransferSuccessDelegate(string strName, string strFile, bool bUpdated, string strID);
        /// <summary>Posts work to the UI thread (Control.BeginInvoke).</summary>
        public delegate IAsyncResult InvokeDelegate(Delegate method, params object[] args);

        public event ChatLoginExceptionDelegate LoginException;
        public event NoParamsDelegate LoggedInOnOtherMachine;
        /// <summary>A colleague's file arrived in the chat files folder.</summary>
        public event FileTransferSuccessDelegate FileTransferSuccess;
        public event clsConnectionManager.IncomingChatMessageDelegate IncomingChatMessage;
        public event clsConnectionManager.IncomingTypingDelegate IncomingTyping;
        public event clsConnectionManager.IncomingFileTransferCompleteDelegate IncomingFileTransferComplete;
        /// <summary>A colleague's requests on the files shared with them.</summary>
        public event clsConnectionManager.IncomingFileListRequestDelegate IncomingFileListRequest;
        public event clsConnectionManager.IncomingFileRequestDelegate IncomingFileRequest;
        public event clsConnectionManager.IncomingFileSyncRequestDelegate IncomingFileSyncRequest;
        public event clsConnectionManager.IncomingFileDeleteRequestDelegate IncomingFileDeleteRequest;
        /// <summary>The state of the other side of a conversation, as a web visitor's page reports it.</summary>
        public event clsConnectionManager.StatusChangedDelegate ControlMessageStatus;
        public delegate void ColleagueSelectedDelegate(ctlColleague sender);
        /// <summary>A conversation window took the focus: its colleague is selected in the list.</summary>
        public event ColleagueSelectedDelegate ColleagueSelected;

        /// <summary>The resource the desktop's chat logs in with.</summary>
        private const string RESOURCE = "XSitesDesktop";

        private readonly object m_oLock = new object();
        private readonly clsColleagueManager m_oColleagueManager;
        private readonly clsConnectionManager m_oConnManager;
        private readonly string m_strChatFilesFolder;
        private clsConnection m_oConnection;
        private ctlState.OnlineState m_oState = ctlState.OnlineState.Available;
        private string m_strStatusMessage;

        public clsChatManager(UserData oUserData, string strChatFilesFolder)
        {
            UserData = oUserData;
            m_strChatFilesFolder = strChatFilesFolder;
            m_oConnManager = new clsConnectionManager(oUserData);
            m_oColleagueManager = new clsColleagueManager(m_oConnManager, strChatFilesFolder);
        }

        /// <summary>Sends on the logged-in connection.</summary>
        public clsConnectionManager ConnectionManager
        {
            get { return m_oConnManager; }
        }

        /// <summary>The conversation windows' message manager (set by the plug-in).</summary>
        public clsMessageManager MessageManager { get; set; }

        public UserData UserData { get; set; }

        public string FullName
        {
            get { return UserData.FullName; }
        }

        public clsColleagueManager ColleagueManager
        {
            get { return m_oColleagueManager; }
        }

        public bool Connected
        {
            get { lock (m_oLock) return m_oConnection != null && m_oConnection.Connected; }
        }

        /// <summary>The form parameters the chat server's pages identify the user by.</summary>
        public static NameValueCollection GetPasswordDataParameters(NameValueCollection oParams, string strUserName, string strPasswordHash)
        {
            oParams.Add("username", strUserName);
            oParams.Add("password", strPasswordHash);
            return oParams;
        }

        /// <summary>
        /// Logs in at oUserData.ChatServer as UserName@ChatServer and announces the user's
        /// presence. False (with LoginException raised) when no server is set or the server cannot
        /// be reached or refuses the login.
        /// </summary>
        public bool Login(UserData oUserData)
        {
            CloseConnection();

            clsConnection oConnection = new clsConnection();
            try
            {
                if (string.IsNullOrEmpty(oUserData.ChatServer))
                    throw new LoginException("No chat server is set for " + oUserData.UserName + ".");

                LoginInfo info = new LoginInfo();
                info.User = oUserData.UserName + "@" + oUserData.ChatServer;
                info.Password = oUserData.Password;
                info.Location = RESOURCE;
                oConnection.Handlers[typeof(PresencePacket)] = m_oColleagueManager.ProcessIncomingPresence;
                oConnection.Handlers[typeof(SubscribeRequest)] = m_oColleagueManager.ProcessIncomingSubscribeRequest;
                oConnection.Handlers[typeof(SubscribedResponse)] = m_oColleagueManager.ProcessIncomingSubscribed;
                oConnection.Handlers[typeof(UnsubscribedResponse)] = m_oColleagueManager.ProcessIncomingUnsubscribed;
                oConnection.Handlers[typeof(RosterResponse)] = m_oColleagueManager.ProcessIncomingRoster;
                oConnection.Handlers[typeof(ChatMessagePacket)] = delegate(Packet p)
                {
                    if (IncomingChatMessage != null)
                        IncomingChatMessage((ChatMessagePacket)p);
                };
                oConnection.Handlers[typeof(clsTypingPacket)] = delegate(Packet p)
                {
                    if (IncomingTyping != null)
                        IncomingTyping((clsTypingPacket)p);
                };
                oConnection.Handlers[typeof(clsFileListRequest)] = delegate(Packet p) { if (IncomingFileListRequest != null) IncomingFileListRequest((clsFileListRequest)p); };
                oConnection.Handlers[typeof(clsFileRequest)] = delegate(Packet p) { if (IncomingFileRequest != null) IncomingFileRequest((clsFileRequest)p); };
                oConnection.Handlers[typeof(clsFileSyncRequest)] = delegate(Packet p) { if (IncomingFileSyncRequest != null) IncomingFileSyncRequest((clsFileSyncRequest)p); };
                oConnection.Handlers[typeof(clsFileDeleteRequest)] = delegate(Packet p) { if (IncomingFileDeleteRequest != null) IncomingFileDeleteRequest((clsFileDeleteRequest)p); };
                oConnection.Login(info);
            }
            catch (Exception ex)
            {
                oConnection.Dispose();
                if (LoginException != null)
                    LoginException(ex);
                return false;
            }

            oConnection.LoggedInOnOtherMachine += delegate
            {
                if (LoggedInOnOtherMachine != null)
                    LoggedInOnOtherMachine();
            };
            clsFileTransfer oFiles = new clsFileTransfer(oConnection, m_strChatFilesFolder);
            oFiles.IncomingFileTransferComplete += OnIncomingFileTransferComplete;
            lock (m_oLock)
                m_oConnection = oConnection;
            m_oConnManager.SetConnection(oConnection, oFiles);
            clsISession.AccountName = oConnection.LocalUser;
            m_oColleagueManager.LoggedIn = true;
            // The web site visitors' requests go to the web chat server of the user's XSites.
            if (oUserData.Settings != null)
                WebChatRequest.Server = oUserData.Settings.WebSite;
            m_oConnManager.RequestRoster();
            SendPresence();
            return true;
        }

        /// <summary>
        /// Logs in again with UserData on a worker thread; a failure is raised as LoginException,
        /// whose handler posts it to the UI thread.
        /// </summary>
        public void ChatAuthenticate(ChatAuthentication oAuth, InvokeDelegate oInvoke)
        {
            ThreadPool.QueueUserWorkItem(delegate { Login(UserData); });
        }

        public void SetOnlineState(ctlState.OnlineState oState)
        {
            m_oState = oState;
            SendPresence();
        }

        /// <summary>Sends the new status message with the current state, from a worker thread.</summary>
        public void ChangeStatusMessage(string strStatusMessage, InvokeDelegate oInvoke)
        {
            m_strStatusMessage = strStatusMessage;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    SendPresence();
                }
                catch (Exception ex)
                {
                    if (LoginException != null)
                        oInvoke(LoginException, ex);
                }
            });
        }

        /// <summary>
        /// Opens (or brings back) the conversation window with a colleague; returns the colleague.
        /// </summary>
        public ctlColleague CreateColleagueConversation(ctlColleague ctl)
        {
            frmChatWindow win = MessageManager.WindowManager[ctl.ID];
            if (win == null)
                win = MessageManager.CreateChatWindow(ctl.ID, ctl.FullName, ctl.State, ctl.StatusMessage);
            win.Show();
            win.BringToFront();
            return ctl;
        }

        /// <summary>Sends a file to a colleague over the chat connection, and keeps a copy shared with them.</summary>
        public void SendFile(string strID, string strFile)
        {
            if (!Connected)
                throw new InvalidOperationException("Not connected to the chat server.");
            m_oConnManager.SendFile(strID, strFile);
            // Kept in the colleague's shared folder, which their file-sharing window lists.
            string strShared = Path.Combine(m_strChatFilesFolder, new JabberID(strID).ToSoapBoxID());
            Directory.CreateDirectory(strShared);
            File.Copy(strFile, Path.Combine(strShared, Path.GetFileName(strFile)), true);
        }

        /// <summary>A colleague's file arrived: the message manager tells its conversation.</summary>
        private void OnIncomingFileTransferComplete(ChatMessagePacket p)
        {
            if (IncomingFileTransferComplete != null)
                IncomingFileTransferComplete(p);
            else
                FileTransferComplete(p.From.ToSoapBoxID(), Path.GetFileName(p.Body), false);
        }

        /// <summary>A file from the colleague is complete in the chat files folder.</summary>
        public void FileTransferComplete(string strID, string strFile, bool bUpdate)
        {
            Colleague col = m_oColleagueManager[strID] as Colleague;
            if (FileTransferSuccess != null)
                FileTransferSuccess(col != null ? col.FullName : strID, strFile, bUpdate, strID);
        }

        /// <summary>The conversation with this colleague took the focus.</summary>
        public void ControlFocused(string strID)
        {
            ctlColleague ctl = m_oColleagueManager.FindColleagueControl(strID);
            if (ctl != null && ColleagueSelected != null)
                ColleagueSelected(ctl);
        }

        #region Web visitors (chat users of the user's web site, reached over the same server)
        /// <summary>The name the user's web chat shows visitors.</summary>
        public string HiddenName { get { return UserData.UserName; } }
        public string CompanyName { get { return UserData.CompanyName; } }
        /// <summary>The folder of the files the visitor's page is sent.</summary>
        public string XMLClientFolder { get { return m_strChatFilesFolder; } }

        /// <summary>Sends a command (Disconnect, GetRemote, Redirect:page) to a web visitor's chat page.</summary>
        public void CommandSent(string strID, string strCmd)
        {
            NormalMessagePacket p = new NormalMessagePacket();
            p.To = new JabberID(strID);
            p.Body = strCmd;
            clsConnection oConnection;
            lock (m_oLock)
                oConnection = m_oConnection;
            if (oConnection != null)
                oConnection.SendAndForget(p);
        }

        public void RedirectClient(string strID, string strPage)
        {
            CommandSent(strID, "Redirect:" + strPage);
        }

        public void RefreshTransferStatus(string strID)
        {
            CommandSent(strID, "Refresh");
        }

        /// <summary>A web visitor's message, handed on like a colleague's.</summary>
        public void UserControlMessage(string strID, string strText)
        {
            ChatMessagePacket p = new ChatMessagePacket();
            p.SetAddressing(m_oConnManager.LocalUser, new JabberID(strID));
            p.Body = strText;
            if (IncomingChatMessage != null)
                IncomingChatMessage(p);
        }

        /// <summary>
        /// A web visitor's page state (Online, Offline when its window closed); Accepted: the page
        /// confirmed the conversation's request.
        /// </summary>
        public void UserControlCommand(string strID, string strCmd)
        {
            frmChatWindow win = MessageManager == null ? null : MessageManager.WindowManager[strID];
            if (strCmd == "Accepted" && win != null)
                win.SetAccepted(true);
            if (ControlMessageStatus != null)
                ControlMessageStatus(strCmd == "Disconnect" ? ctlState.OnlineState.Offline : ctlState.OnlineState.Online);
        }

        /// <summary>Files are sent whole when queued, so no transfer is left to drop.</summary>
        public void RemoveTransfers(string strKey)
        {
        }

        /// <summary>Ends the chat session.</summary>
        public void Kill()
        {
            CloseConnection();
        }
        #endregion

        public void CloseConnection()
        {
            clsConnection oConnection;
            lock (m_oLock)
            {
                oConnection = m_oConnection;
                m_oConnection = null;
            }
            m_oConnManager.SetConnection(null, null);
            m_oColleagueManager.LoggedIn = false;
            if (oConnection != null)
            {
                oConnection.Logout();
                oConnection.Dispose();
            }
        }

        /// <summary>Sends the user's state (XMPP show: away, dnd) and status message when connected.</summary>
        private void SendPresence()
        {
            clsConnection oConnection;
            lock (m_oLock)
                oConnection = m_oConnection;
            if (oConnection == null || !oConnection.Connected)
                return;

            PresencePacket p = new PresencePacket();
            switch (m_oState)
            {
                case ctlState.OnlineState.Away:
                    p.Show = "away";
                    break;
                case ctlState.OnlineState.Busy:
                    p.Show = "dnd";
                    break;
            }
            p.Status = m_strStatusMessage;
            oConnection.SendAndForget(p);
        }
    }
}
