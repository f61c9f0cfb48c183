/*
 * Lists colleagues keyed by session ID on top of ctlColleaguesBase, and swaps the colleague panel
 * for a "chat disabled" panel when the server reports chat off for the user. oBWDisabled_DoWork
 * asks the server on a worker thread and, when the flag changes, UpdateForDisabled applies it on
 * the UI thread; the LoggedIn setter and RecalcHeight follow the same visibility rules. Lookups
 * lock the shared Colleagues list's SyncRoot, and clicking the disabled link raises ConfigureChat.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using eldefen.XSitesDesktop.Common;
using DevComponents.DotNetBar;
using eldefen.Common.Library;


namespace eldefen.XSitesDesktop.Plugins.Chat {
    /// <summary>
    /// Control for showing a list of 'colleagues'.
    /// </summary>
    public class ctlColleaguesWeb : ctlColleaguesBase {

		#region Class Data
        #region Events

        public delegate void ConfigureChatDelegate();
        private delegate void EmptyDelegate();
        private ConfigureChatDelegate m_oConfigureChat;
        /// <summary>
        /// Explicit accessors over m_oConfigureChat let the link handler test the field for null
        /// and call it directly.
        /// </summary>
        public event ConfigureChatDelegate ConfigureChat
        {
            add { m_oConfigureChat = (ConfigureChatDelegate)System.Delegate.Combine(m_oConfigureChat, value); }
            remove { m_oConfigureChat = (ConfigureChatDelegate)System.Delegate.Remove(m_oConfigureChat, value); }
        }


        
        #endregion

        #region Class Data
        
        private bool m_bDisabled;
        private BackgroundWorker m_oBWDisabled;

        /// <summary>
        /// Copies the IDs under the list's lock and returns the copy, so callers can enumerate it
        /// without holding the lock.
        /// </summary>
        public List<string> Roster
        {
            get
            {
                List<string> lstRoster = new List<string>();

                lock (((System.Collections.ICollection)Colleagues).SyncRoot)
                {
                    for (int i = 0; i < Colleagues.Count; i++)
                    {
                        lstRoster.Add(Colleagues[i].ID);
                    }
                }

                return lstRoster;
            }
        }
        #endregion

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ctlColleaguesWeb(UserData oUserData)
			: base(oUserData) { 
            InitializeComponent();
        }

		/// <summary>
		/// Cleans up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlDisabled;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.LinkLabel lnkChatDisabled;

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlColleaguesWeb));
            this.pnlDisabled = new System.Windows.Forms.Panel();
            this.lnkChatDisabled = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlDisabled.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlColleagues
            // 
            this.pnlColleagues.BackColor = System.Drawing.Color.White;
            this.pnlColleagues.TabIndex = 0;
            // 
            // pnlDisabled
            // 
            this.pnlDisabled.BackColor = System.Drawing.Color.White;
            this.pnlDisabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDisabled.Controls.Add(this.lnkChatDisabled);
            this.pnlDisabled.Controls.Add(this.pictureBox1);
            this.pnlDisabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDisabled.Location = new System.Drawing.Point(0, 0);
            this.pnlDisabled.Name = "pnlDisabled";
            this.pnlDisabled.Size = new System.Drawing.Size(800, 600);
            this.pnlDisabled.TabIndex = 1;
            // 
            // lnkChatDisabled
            // 
            this.lnkChatDisabled.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lnkChatDisabled.AutoSize = true;
            this.lnkChatDisabled.Location = new System.Drawing.Point(321, 287);
            this.lnkChatDisabled.Name = "lnkChatDisabled";
            this.lnkChatDisabled.Size = new System.Drawing.Size(160, 13);
            this.lnkChatDisabled.TabIndex = 4;
            this.lnkChatDisabled.TabStop = true;
            this.lnkChatDisabled.Text = "Chat has been disabled.  Click here";
            this.lnkChatDisabled.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkChatDisabled_LinkClicked);
            this.lnkChatDisabled.Enter += new System.EventHandler(this.lnkChatDisabled_Enter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(295, 222);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // ctlColleaguesWeb
            // 
            this.Controls.Add(this.pnlDisabled);
            this.Name = "ctlColleaguesWeb";
            this.Load += new System.EventHandler(this.ctlColleaguesWeb_Load);
            this.Controls.SetChildIndex(this.pnlDisabled, 0);
            this.pnlDisabled.ResumeLayout(false);
            this.pnlDisabled.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Zoom Methods
        /// <summary>
        /// Add a contact to the colleague panel.
        /// </summary>
        /// <param name="strSessionID">The session ID of the contact.</param>
        /// <param name="strName">The full name of the contact.</param>
        public void AddColleague(string strSessionID, string strName) {
            // An ID that is already listed is not added twice; its entry is set back to Available
            // instead.
            if (this.Colleagues.Contains(strSessionID)) {
                GetColleagueControl(strSessionID).SetOnlineState(ctlState.OnlineState.Available);
                return;
            }

			// Both name and title are split out of the one full-name string; the fourth value is
			// empty.
			ctlColleague colleague = new ctlColleague(strSessionID, 
				clsUtilities.GetFullNameFromFullName(strName),
				clsUtilities.GetFullTitleFromFullName(strName),"");

            AddColleague(colleague);
        }

        /// <summary>
        /// Remove the contact from the colleagues.
        /// </summary>
        /// <param name="strSessionID"></param>
        public void RemoveColleague(string strSessionID) {
            // Remove them.
            RemoveColleague(GetColleagueControl(strSessionID));
        }

        /// <summary>
        /// Updates the contact with the designated ID with a new state.
        /// </summary>
        /// <param name="strSessionID">The contact to affect.</param>
        /// <param name="oState">The designated state.</param>
        public void UpdateColleagueState(string strSessionID, ctlState.OnlineState oState) {
            // Get the correct one.
            ctlColleague colleague = this.GetColleagueControl(strSessionID);

            // Check if it exists.
            if (colleague != null) {
                // Update the state.
                colleague.SetOnlineState(oState);
            }
        }

        /// <summary>
        /// Updates the contact with the designated ID with a new status message.
        /// </summary>
        /// <param name="strSessionID">The contact to affect.</param>
        /// <param name="strStatusMessage">The designated status message.</param>
        public void UpdateColleagueStatusMessage(string strSessionID, string strStatusMessage) {
            // Get the correct one.
            ctlColleague colleague = this.GetColleagueControl(strSessionID);

            // Check if it exists.
            if (colleague != null) {

                // Update the status message.
                colleague.SetStatusMessage(strStatusMessage);
            }
        }

        /// <summary>
        /// The lookup runs under the list's SyncRoot; both update methods treat a null result as an
        /// ID that is not in the list.
        /// </summary>
        public ctlColleague GetColleagueControl(string strSessionID) {
            lock(((System.Collections.ICollection)Colleagues).SyncRoot) {
                return (ctlColleague)Colleagues.GetEx(strSessionID);
            }
        }

        private void CheckDisabled()
        {
        }

        /// <summary>
        /// Runs on a worker thread: posts the user name and password data to the chat server and
        /// sets m_bDisabled only when chat_enabled reads exactly False; any other value counts as
        /// enabled.
        /// </summary>
        private void oBWDisabled_DoWork(object sender, DoWorkEventArgs e)
        {
            string strEnabled;

            // Network manager.
            clsNetworkManager oNet = new clsNetworkManager(m_oUserData.ChatServer + "/api/xml/check_user_chat_enabled.cfm");
            NameValueCollection oParams = new NameValueCollection();
            oParams = clsChatManager.GetPasswordDataParameters(oParams, m_oUserData.UserName, m_oUserData.PasswordHash);
            oNet.Parameters = oParams;

            string strResults = oNet.RequestPage();

            bool bWasDisabled = m_bDisabled;

            try
            {

                clsXMLDoc oDoc = new clsXMLDoc(strResults);

                strEnabled = oDoc.GetFirstNodeValue("response/results/chat_enabled");
                m_bDisabled = strEnabled == "False";

                // The UI is touched only when the flag changes; an exception while reading the
                // reply is swallowed.
                if (bWasDisabled != m_bDisabled)
                    UpdateForDisabled();

            }
            catch { }
        }

        private void UpdateForDisabled()
        {
            // Invoke blocks the worker until the UI thread has applied the flag. Disabled always
            // hides the colleague panel; enabled shows it only while logged in.
            if (InvokeRequired)
                Invoke(new EmptyDelegate(UpdateForDisabled));
            else
            {
                if (m_bDisabled)
                    this.pnlColleagues.Visible = false;
                else if (m_bLoggedIn)
                    this.pnlColleagues.Visible = true;

                this.pnlDisabled.Visible = m_bDisabled;
            }
        }

        /// <summary>
        /// After the base layout, a visible colleague panel fills the whole control and hides the
        /// disabled panel; otherwise the disabled panel is resized.
        /// </summary>
        protected override void RecalcHeight(int ctlHeight)
        {
            base.RecalcHeight(ctlHeight);
            if (this.pnlColleagues.Visible)
            {
                this.pnlColleagues.Location = new Point(0, 0);
                this.pnlColleagues.Size = this.Size;

                if(this.pnlDisabled.Visible)
                    this.pnlDisabled.Visible = false;

            }
            else
            {
                ResizeDisabled();
            }
        }

		#endregion

        #region Event Methods

        private void ctlColleaguesWeb_Load(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void lnkChatDisabled_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_oConfigureChat != null)
                this.m_oConfigureChat();
        }

        private void lnkChatDisabled_Enter(object sender, EventArgs e)
        {
            this.pnlDisabled.Select();
        }
        #endregion

        private bool m_bLoggedIn = false;
        public bool LoggedIn
        {
            get
            {
                return m_bLoggedIn;
            }
            // Setting true first runs CheckDisabled; every set then reapplies the visibility
            // rules, so a false value alone does not hide the colleague panel.
            set
            {
                m_bLoggedIn = value;

                if (value)
                    CheckDisabled();

                UpdateForDisabled();
            }
        }
    }
}
