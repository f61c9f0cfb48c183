/*
 * A user control that shows a colleague manager's lists and passes the manager's events on to its
 * own owner. Setting ColleagueManager moves the manager's chat list into this control and puts the
 * web visitors' list in a panel above it. It also subscribes to four of the manager's events:
 * double-clicks, a user coming online and status message changes are raised again unchanged, while
 * a delete request is answered by asking the manager to remove that colleague. LoggedIn and
 * DeleteSelectedColleague both work through the manager, so ColleagueManager has to be set before
 * either is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Base;

using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	internal partial class ctlColleagues : UserControl
	{
		#region Public Objects
        public delegate void DoubleClicked(ctlColleague sender);
        public event DoubleClicked DoubleClickedEvent;

        public delegate void ConfigureChatDelegate();
        public event ConfigureChatDelegate ConfigureChat;

        public delegate void WebChatWindowClosedDelegate(string id);
        public event WebChatWindowClosedDelegate WebChatWindowClosed;

        public delegate void UserCameOnlineDelegate(string strName, string strID);
        public event UserCameOnlineDelegate UserCameOnline;

        public delegate void StatusMessageChangedDelegate(string strID, string strStatusMessage);
        public event StatusMessageChangedDelegate StatusMessageChanged;

        public delegate void UserOnLoanApplicationDelegate(string strID);
        public event UserOnLoanApplicationDelegate UserOnLoanApplication;

        public delegate void UserOnListingsDelegate(string strID);
        public event UserOnListingsDelegate UserOnListings;

        public delegate void UserOnOrdersDelegate(string strID);
        public event UserOnOrdersDelegate UserOnOrders;
        #endregion

        #region Private Objects

        private delegate void RemoveColleagueDelegate(string id);

        /// <summary>
        /// One ID with a time stamp; m_oActivity holds a list of these.
        /// </summary>
        private struct ActivityObject
        {
            public string strID;
            public DateTime dt;
        }

		private System.Collections.Generic.List<ActivityObject> m_oActivity;
        private clsScrubIP m_oScrub;
        private clsChatManager m_oChatManager;

        private string m_strChatFilesFolder;
        #endregion

        #region Designer Objects
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timer1;
        #endregion

        #region Public Methods

        internal ctlColleagues(clsChatManager oChatManager, List<clsSettings.AWSPage> oPages, string strChatFilesFolder)
        {
        }

        /// <summary>
        /// The manager whose colleague list this control shows; its events come up through this
        /// control's.
        /// </summary>
        internal clsColleagueManager ColleagueManager
        {
            get { return m_oColleagueManager; }
            // value must not be null, because its lists are read at once. The previous list is
            // taken out before the new one is added, so only one chat list is docked to fill.
            set
            {
                m_oColleagueManager = value;
                Controls.Remove(m_oList);
                m_oList = value.XSDColleagues;
                m_oList.Dock = DockStyle.Fill;
                Controls.Add(m_oList);
                // The web site's visitors above the colleagues (in a panel of their own: the list
                // brings itself to the front when it loads).
                Panel pnlWeb = new Panel { Name = "pnlWeb", Dock = DockStyle.Top, Height = 100 };
                pnlWeb.Controls.Add(value.WebColleagues);
                // Added after the list, the panel sits behind it in z-order, and WinForms docks
                // the control at the back first. The panel therefore takes the top 100 pixels and
                // the list fills the rest: in a control 400 pixels tall, the list gets 300.
                Controls.Add(pnlWeb);
                // Only these four events are subscribed; the manager's SelectedChangedEvent is
                // not.
                value.DoubleClickedEvent += ColleagueManager_DoubleClickedEvent;
                value.DeleteRequestEvent += ColleagueManager_DeleteRequestEvent;
                value.UserCameOnline += ColleagueManager_UserCameOnline;
                value.StatusMessageChanged += ColleagueManager_StatusMessageChanged;
            }
        }

        private clsColleagueManager m_oColleagueManager;
        private bool m_bLoggedIn;

		public bool LoggedIn
		{
			get { return m_bLoggedIn; }
			// Passes the flag on to the web visitors' list only once a manager is set. If it is
			// set before that, only the local field changes, and the ColleagueManager setter does
			// not pass it on later.
			set { m_bLoggedIn = value; if (m_oColleagueManager != null) m_oColleagueManager.WebColleagues.LoggedIn = value; }
		}

		public List<int> Roster
		{
            get { return null; }
        }

        public ctlColleague SelectedColleague
        {
            get { return null; }
        }
        #endregion

        #region Private Methods

        private void ColleagueManager_UserOnListings(string strID)
        {
          
        }

        private void ColleagueManager_UserOnOrders(string strID)
        {
            
        }

        private void ColleagueManager_UserOnLoanApplication(string strID)
        {
           
        }

        private void ColleagueManager_SelectedChangedEvent()
        {
          
        }

        private void ColleagueManager_DeleteRequestEvent(ctlColleague sender)
        {
            // A delete request from a colleague control becomes a removal by its ID through the
            // manager, rather than an event raised upward.
            m_oColleagueManager.Remove(sender.ID);
        }

        private void ColleagueManager_UserCameOnline(string strName, string strID)
        {
            // Raised only when someone has subscribed; the name and ID come straight from the
            // manager.
            if (UserCameOnline != null)
                UserCameOnline(strName, strID);
        }

        private void WebColleagues_ConfigureChat()
        {
           
        }

        private void ColleagueManager_StatusMessageChanged(string strID, string strStatusMessage)
        {
            if (StatusMessageChanged != null)
                StatusMessageChanged(strID, strStatusMessage);
        }

        private void m_oScrub_StatusMessageChanged(string strID, string strStatusMessage)
        {
            
        }

        private void ColleagueManager_DoubleClickedEvent(ctlColleague sender)
        {
            if (DoubleClickedEvent != null)
                DoubleClickedEvent(sender);
        }

        void m_oScrub_RequestInvoke(Delegate func, object[] args)
        {
        }

		private void ctlColleagues_Load(object sender, EventArgs e)
		{
           
		}
        #endregion

        #region Packet Processing

        public void ProcessIncomingPresence(Coversant.SoapBox.Core.Presence.PresencePacket IncomingPresencePacket)
        {
            
        }

        public void ProcessIncomingSubscribed(Coversant.SoapBox.Core.Presence.SubscribedResponse IncomingSubscribedResponse)
       {
            
        }

        public void ProcessIncomingSubscribeRequest(Coversant.SoapBox.Core.Presence.SubscribeRequest IncomingSubscribeRequest)
        {
            
        }

        public void ProcessIncomingUnsubscribed(Coversant.SoapBox.Core.Presence.UnsubscribedResponse IncomingUnsubscribedResponse)
        {
            
        }

        public void ProcessIncomingRoster(Coversant.SoapBox.Core.IQ.Roster.RosterResponse IncomingRoster)
        {
        }

        public void AddUnauthorizedColleague(int nPassportID, string strName)
        {
        }

        public void SendPresenceToGuests()
        {
            
        }

        private void UpdateActivity(string strID)
        {
            
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        public void DeleteSelectedColleague()
        {
            // Removes every colleague that GetSelectedColleagues returns, one at a time through
            // the manager; this needs ColleagueManager to be set.
            foreach (ctlColleague ctl in GetSelectedColleagues())
                m_oColleagueManager.Remove(ctl.ID);
        }

		#region Component Designer generated code

		#region Designer code
        protected override void Dispose(bool disposing)
        {
            // Only the designer components are disposed here; base.Dispose runs whether or not
            // disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
		}
		#endregion
		#endregion
	}
}
