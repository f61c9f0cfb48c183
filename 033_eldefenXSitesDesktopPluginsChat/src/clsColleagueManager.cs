using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Security;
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
            get { return false; }
            set { }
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
            get { return null; }
        }

        public ctlColleaguesWeb WebColleagues
        {
            get { return null; }
        }

        public ctlColleaguesXSite XSiteColleagues
        {
            get { return null; }
        }

        public ctlColleaguesXSD XSDColleagues
        {
            get { return null; }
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
        private void CreateControls()
        {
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

        private void AddWebUser(string strSessionID, string strName)
        {
        }

        private void SendAvailableToWebUser(string strSessionID)
        {
        }

        private bool IsWinTOTALUser(JabberID jid)
        {
            return false;
        }

        #endregion

        #region Internal Methods
        internal clsColleagueManager(clsConnectionManager oConnManager, string strChatFilesDir)
        {
        }

        public void ProcessIncomingPresence(Packet p)
        {
        }

        public void ProcessIncomingSubscribeRequest(Packet p)
        {
        }

        public void ProcessIncomingSubscribed(Packet p)
        {
        }

        public void ProcessIncomingUnsubscribed(Packet p)
        {
        }

		public void ProcessIncomingRoster(Packet p)
        {
        }

        public void AddWebName(string strID, string strName)
        {
        }

        public string GetWebName(string strID)
        {
            return null;
        }

        public void AddUnauthorizedColleague(int nPassportID, string strName)
        {
        }

        public ctlColleague FindColleagueControl(string strID)
        {
            return null;
        }

        public bool IsValidToUser(string strUsername)
        {
            return false;
        }

        public bool UserIsOnline(string strID)
        {
            return false;
        }

        /// <summary>
        /// Overload that also names a resource, so a single connection of a user can be removed.
        /// The overload below takes only the ID.
        /// </summary>
        public void RemoveFromRoster(string strID, string strResource)
        {
        }

        public void RemoveFromRoster(string strID)
        {
        }

        private void OnUserNotAvailable(string strID)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The delete, double-click and selection handlers below are shared by the three list
        /// controls and raise this class's own events.
        /// </summary>
        private void ctlColleagues_DeleteRequestEvent(ctlColleague sender)
        {
        }

        private void ctlColleagues_DoubleClickedEvent(ctlColleague sender)
        {
        }

        private void ctlColleaguesXSD1_SelectedChangedEvent(ctlColleaguesBase sender)
        {
        }

        private void ctlColleaguesWeb1_SelectedChangedEvent(ctlColleaguesBase sender)
        {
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
        } 
        #endregion
    }
}
