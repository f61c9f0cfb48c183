using System;
using System.Collections.Specialized;
using System.Threading;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Client;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Presence;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The plug-in's chat session: logs the user in at their chat (XMPP) server through
    /// clsConnection, sends their presence and status message, and holds the colleague manager.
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

        /// <summary>The resource the desktop's chat logs in with.</summary>
        private const string RESOURCE = "XSitesDesktop";

        private readonly object m_oLock = new object();
        private readonly clsColleagueManager m_oColleagueManager;
        private clsConnection m_oConnection;
        private ctlState.OnlineState m_oState = ctlState.OnlineState.Available;
        private string m_strStatusMessage;

        public clsChatManager(UserData oUserData, string strChatFilesFolder)
        {
            UserData = oUserData;
            m_oColleagueManager = new clsColleagueManager(null, strChatFilesFolder);
        }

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
            lock (m_oLock)
                m_oConnection = oConnection;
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
        /// Opens the conversation with a colleague. The conversation windows (frmChatWindow,
        /// clsMessageManager) are not in the build.
        /// </summary>
        public ctlColleague CreateColleagueConversation(ctlColleague ctl)
        {
            throw new NotSupportedException("Conversation windows are not in this build.");
        }

        /// <summary>Sends a file to a colleague. File transfer (frmFileSharing) is not in the build.</summary>
        public void SendFile(string strID, string strFile)
        {
            throw new NotSupportedException("File sharing is not in this build.");
        }

        public void CloseConnection()
        {
            clsConnection oConnection;
            lock (m_oLock)
            {
                oConnection = m_oConnection;
                m_oConnection = null;
            }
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
