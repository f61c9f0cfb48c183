using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Security;
using System.Windows.Forms;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Presence;
using Coversant.SoapBox.Core.IQ.Roster;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// Holds the three colleague lists (web visitors, site users and desktop users). Routes
    /// incoming presence, subscription and roster packets to them and raises the events below for
    /// the owning control.
    /// </summary>
    partial class clsColleagueManager : IDisposable
    {
        #region Public Objects (events, delegates, properties)
        public delegate void DoubleClicked(ctlColleague sender);
        public event DoubleClicked DoubleClickedEvent;

        public delegate void SelectedChanged();
        public event SelectedChanged SelectedChangedEvent;

        public delegate void DeleteRequest(ctlColleague sender);
        public event DeleteRequest DeleteRequestEvent;

        /// <summary>
        /// Raised with the contact's ID and the online state taken from its presence.
        /// </summary>
        public delegate void StatusChangedDelegate(string strID, ctlState.OnlineState oStatus);
        public event StatusChangedDelegate StatusChanged;

        public delegate void StatusMessageChangedDelegate(string strID, string strStatusMessage);
        public event StatusMessageChangedDelegate StatusMessageChanged;

        /// <summary>
        /// Carries both the display name and the ID, so handlers can show a notice without a
        /// separate lookup.
        /// </summary>
        public delegate void UserCameOnlineDelegate(string strName, string strID);
        public event UserCameOnlineDelegate UserCameOnline;

        public bool LoggedIn
        {
            get { return m_bLoggedIn; }
            set { m_bLoggedIn = value; m_bLoginComplete = value; }
        }

        /// <summary>
        /// Passport IDs whose roster entries are still outstanding, kept apart from Roster.
        /// </summary>
        public List<int> PendingRoster
        {
            get { return null; }
        }

        public ctlColleague SelectedColleague
        {
            get
            {
                lock (((ICollection)ctlColleaguesXSD1.Colleagues).SyncRoot)
                    foreach (ctlColleague ctl in ctlColleaguesXSD1.Colleagues)
                        if (ctl.Selected)
                            return ctl;
                return null;
            }
        }

        public ctlColleaguesWeb WebColleagues
        {
            get { return ctlColleaguesWeb1; }
        }

        public ctlColleaguesXSite XSiteColleagues
        {
            get { return ctlColleaguesXSite1; }
        }

        /// <summary>The chat colleagues (other desktop users), by chat ID.</summary>
        public ctlColleaguesXSD XSDColleagues
        {
            get { return ctlColleaguesXSD1; }
        }

        public List<int> Roster
        {
            get { return null; }
        }
        #endregion

        #region Private Objects

        ctlColleaguesWeb ctlColleaguesWeb1;
        ctlColleaguesXSite ctlColleaguesXSite1;
        ctlColleaguesXSD ctlColleaguesXSD1;

        /// <summary>
        /// Connection supplied by the owner; this class does not create it.
        /// </summary>
        clsConnectionManager m_oConnManager;

        List<string> m_oFirstPresence;
        List<string> m_oSecondPresence;
        List<int> m_oPendingRoster;

        string m_strChatFilesDir;

        /// <summary>
        /// Maps web session IDs to display names; filled by AddWebName and read by GetWebName.
        /// </summary>
        Hashtable m_htWebUserNames;

        /// <summary>
        /// Starts false explicitly, so nothing counts as complete until login has finished.
        /// </summary>
        bool m_bLoginComplete = false;
        bool m_bLoggedIn;
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates the colleague list on the creating (UI) thread, with its window, so packets
        /// from the connection's thread can be handed to it.
        /// </summary>
        private void CreateControls()
        {
            ctlColleaguesXSD1 = new ctlColleaguesXSD();
            ctlColleaguesXSD1.Dock = DockStyle.Fill;
            ctlColleaguesXSD1.SelectedChangedEvent += ctlColleaguesXSD1_SelectedChangedEvent;
            IntPtr hWnd = ctlColleaguesXSD1.Handle;
            ctlColleaguesWeb1 = new ctlColleaguesWeb(m_oConnManager.UserData);
            ctlColleaguesWeb1.Dock = DockStyle.Fill;
            ctlColleaguesWeb1.SelectedChangedEvent += ctlColleaguesWeb1_SelectedChangedEvent;
        }

        /// <summary>Runs on the colleague list's thread.</summary>
        private void OnListThread(MethodInvoker oWork)
        {
            if (ctlColleaguesXSD1.InvokeRequired)
                ctlColleaguesXSD1.BeginInvoke(oWork);
            else
                oWork();
        }

        /// <summary>Shows a colleague (Offline until their presence comes) in the list, once.</summary>
        private void ShowColleague(string strID, string strName)
        {
            OnListThread(delegate
            {
                if (FindColleagueControl(strID) != null)
                    return;
                ctlColleague ctl = new ctlColleague(strID, strName);
                ctl.SetOnlineState(ctlState.OnlineState.Offline);
                ctl.DoubleClickedEvent += ctlColleagues_DoubleClickedEvent;
                ctl.DeleteRequestEvent += ctlColleagues_DeleteRequestEvent;
                ctlColleaguesXSD1.AddColleague(ctl);
            });
        }

        /// <summary>Drops a colleague from the manager and the list (not from the server's roster).</summary>
        private void ForgetColleague(string strID)
        {
            lock (m_oColleagues)
                m_oColleagues.Remove(strID);
            OnListThread(delegate { ctlColleaguesXSD1.RemoveColleague(FindColleagueControl(strID)); });
        }


        private void AddXSDColleague(int nPassportID, string strName, bool bSubscribed)
        {
        }

        public void LoadXSiteUsers()
        {
        }

        private void AddXSiteUser(int nPassportID, string strName)
        {
        }

        private string GetFullName(int nPassportID)
        {
            return null;
        }

        /// <summary>A web visitor (by chat ID) is listed, Available, under their name.</summary>
        private void AddWebUser(string strSessionID, string strName)
        {
            AddWebName(strSessionID, strName);
            OnListThread(delegate
            {
                bool bNew = ctlColleaguesWeb1.GetColleagueControl(strSessionID) == null;
                ctlColleaguesWeb1.AddColleague(strSessionID, strName);
                ctlColleague ctl = ctlColleaguesWeb1.GetColleagueControl(strSessionID);
                ctl.SetOnlineState(ctlState.OnlineState.Available);
                if (bNew)
                    ctl.DoubleClickedEvent += ctlColleagues_DoubleClickedEvent;
            });
        }

        /// <summary>Tells a web visitor's page that the user is available to chat.</summary>
        private void SendAvailableToWebUser(string strSessionID)
        {
            m_oConnManager.SendCurrentPresence(strSessionID);
        }

        /// <summary>WinTOTAL (034's ChatManager and its server) logs in with a resource of its own.</summary>
        private bool IsWinTOTALUser(JabberID jid)
        {
            return jid.Resource == clsConnectionManager.Resource.WinTOTAL.ToString() || jid.Resource == clsConnectionManager.Resource.WinTOTALServer.ToString();
        }

        #endregion

        #region Internal Methods
        internal clsColleagueManager(clsConnectionManager oConnManager, string strChatFilesDir)
        {
            m_oConnManager = oConnManager;
            m_strChatFilesDir = strChatFilesDir;
            m_oFirstPresence = new List<string>();
            m_oSecondPresence = new List<string>();
            m_oPendingRoster = new List<int>();
            m_htWebUserNames = new Hashtable();
            CreateControls();
        }

        /// <summary>
        /// A colleague's presence: their state (away and xa as Away, dnd as Busy, unavailable as
        /// Offline) and status message go to their control; coming online is raised.
        /// </summary>
        public void ProcessIncomingPresence(Packet p)
        {
            // Subscription packets are presence packets too; they have their own handlers.
            if (p is SubscribeRequest || p is SubscribedResponse || p is UnsubscribedResponse || p.From == null)
                return;
            string strID = p.From.ToSoapBoxID();
            PresencePacket pp = (PresencePacket)p;
            ctlState.OnlineState oState = ctlState.OnlineState.Available;
            if (p is UnavailableRequest)
                oState = ctlState.OnlineState.Offline;
            else if (pp.Show == "away" || pp.Show == "xa")
                oState = ctlState.OnlineState.Away;
            else if (pp.Show == "dnd")
                oState = ctlState.OnlineState.Busy;
            string strStatus = pp.Status ?? "";

            // Anyone else (not a colleague, WinTOTAL or the user) announcing themselves is a web
            // visitor, told once that the user is available.
            if (!Contains(strID) && !IsWinTOTALUser(p.From) && m_oConnManager.LocalUser != null && strID != m_oConnManager.LocalUser.ToSoapBoxID())
            {
                if (oState == ctlState.OnlineState.Offline)
                    OnUserNotAvailable(strID);
                else
                {
                    if (GetWebName(strID) == null)
                        SendAvailableToWebUser(strID);
                    AddWebUser(strID, GetWebName(strID) ?? p.From.UserName);
                }
                return;
            }

            OnListThread(delegate
            {
                ctlColleague ctl = FindColleagueControl(strID);
                if (ctl == null)
                    return;
                bool bCameOnline = ctl.State == ctlState.OnlineState.Offline && oState != ctlState.OnlineState.Offline;
                ctl.SetOnlineState(oState);
                ctl.SetStatusMessage(strStatus);
                if (StatusChanged != null)
                    StatusChanged(strID, oState);
                if (StatusMessageChanged != null)
                    StatusMessageChanged(strID, strStatus);
                if (bCameOnline && UserCameOnline != null)
                    UserCameOnline(ctl.FullName, strID);
            });
        }

        /// <summary>
        /// Someone asks to see the user's presence: a colleague the user added is accepted at
        /// once; anyone else is accepted only when the user says so, and then becomes a
        /// colleague.
        /// </summary>
        public void ProcessIncomingSubscribeRequest(Packet p)
        {
            string strID = p.From.ToSoapBoxID();
            if (Contains(strID))
            {
                m_oConnManager.AcceptRosterRequest(strID, null);
                return;
            }
            OnListThread(delegate
            {
                if (MessageBox.Show(ctlColleaguesXSD1.FindForm(), strID + " would like to add you as a colleague.  Accept?", "Add Colleague", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    m_oConnManager.AcceptRosterRequest(strID, null);
                    Add(strID);
                }
                else
                    m_oConnManager.DeclineRosterRequest(strID, null);
            });
        }

        /// <summary>A colleague accepted: they are shown (their presence follows).</summary>
        public void ProcessIncomingSubscribed(Packet p)
        {
            string strID = p.From.ToSoapBoxID();
            if (!Contains(strID))
                AddKnown(strID, null);
        }

        /// <summary>A colleague removed the user: they are removed too.</summary>
        public void ProcessIncomingUnsubscribed(Packet p)
        {
            string strID = p.From.ToSoapBoxID();
            if (Contains(strID))
                RemoveFromRoster(strID);
        }

        /// <summary>
        /// The roster (the answer at login, and each change the server pushes): its contacts are
        /// shown, a removed one is dropped.
        /// </summary>
		public void ProcessIncomingRoster(Packet p)
        {
            foreach (RosterItem ri in ((RosterResponse)p).RosterItems)
            {
                string strID = ri.JID.ToSoapBoxID();
                if (ri.Subscription == "remove")
                    ForgetColleague(strID);
                else if (!Contains(strID))
                    AddKnown(strID, ri.Name);
            }
        }

        public void AddWebName(string strID, string strName)
        {
            lock (m_htWebUserNames)
                m_htWebUserNames[strID] = strName;
        }

        /// <summary>The web visitor's name, or null when the ID is no web visitor's.</summary>
        public string GetWebName(string strID)
        {
            lock (m_htWebUserNames)
                return (string)m_htWebUserNames[strID];
        }

        public void AddUnauthorizedColleague(int nPassportID, string strName)
        {
        }

        public ctlColleague FindColleagueControl(string strID)
        {
            lock (((ICollection)ctlColleaguesXSD1.Colleagues).SyncRoot)
                return ctlColleaguesXSD1.Colleagues.GetEx(strID);
        }

        public bool IsValidToUser(string strUsername)
        {
            return false;
        }

        public bool UserIsOnline(string strID)
        {
            ctlColleague ctl = FindColleagueControl(strID);
            return ctl != null && ctl.State != ctlState.OnlineState.Offline;
        }

        /// <summary>
        /// Overload that also names a resource, so a single connection of a user can be removed.
        /// The overload below takes only the ID.
        /// </summary>
        public void RemoveFromRoster(string strID, string strResource)
        {
            RemoveFromRoster(strID);
        }

        /// <summary>Takes the colleague off the server's roster (ending both subscriptions) and the list.</summary>
        public void RemoveFromRoster(string strID)
        {
            if (m_bLoggedIn)
                m_oConnManager.RemoveFromRoster(strID);
            ForgetColleague(strID);
        }

        /// <summary>A web visitor left: shown Offline.</summary>
        private void OnUserNotAvailable(string strID)
        {
            OnListThread(delegate { ctlColleaguesWeb1.UpdateColleagueState(strID, ctlState.OnlineState.Offline); });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The delete, double-click and selection handlers below are shared by the three list
        /// controls and raise this class's own events.
        /// </summary>
        private void ctlColleagues_DeleteRequestEvent(ctlColleague sender)
        {
            if (DeleteRequestEvent != null)
                DeleteRequestEvent(sender);
        }

        private void ctlColleagues_DoubleClickedEvent(ctlColleague sender)
        {
            if (DoubleClickedEvent != null)
                DoubleClickedEvent(sender);
        }

        private void ctlColleaguesXSD1_SelectedChangedEvent(ctlColleaguesBase sender)
        {
            if (SelectedChangedEvent != null)
                SelectedChangedEvent();
        }

        private void ctlColleaguesWeb1_SelectedChangedEvent(ctlColleaguesBase sender)
        {
            if (SelectedChangedEvent != null)
                SelectedChangedEvent();
        }
        
        private void ctlColleaguesXSite1_SelectedChangedEvent(ctlColleaguesBase sender)
        {
        }
        #endregion

        #region Background Worker
        /// <summary>
        /// Background worker handler; it runs off the UI thread.
        /// </summary>
        private void oBW_DoWork(object sender, DoWorkEventArgs e)
        {
        } 
        #endregion

        #region Public Methods
        public void Dispose()
        {
            ctlColleaguesXSD1.Dispose();
            ctlColleaguesWeb1.Dispose();
        } 
        #endregion
    }
}
