/*
 * Runs the chat client as a shell plug-in. GetLicenseLevel must run before LoadChat, which reads
 * the level and m_bLicenseEnded that the check sets. LoadChat then attaches the manager's events
 * and starts LoginBackground on a worker thread, which loops through login dialogs and finishes on
 * the UI thread. When the licence timer finds the expiry date passed, when the session locks, or
 * when the user picks Offline, NoLogin stops the login thread, closes the connection and shows a
 * label that depends on the level. An idle timer and a message filter track the last input to
 * switch presence to Away, and session unlock restores it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.Timers;

using Microsoft.Win32;
using DevComponents.DotNetBar;
using Coversant.SoapBox.Core;

using eldefen.Common.PluginLib;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.XSitesDesktop.Common;
using System.Runtime.InteropServices;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	#region Win32 Idle
	/// <summary>
	/// Sequential layout mirrors the native record that GetLastInputInfo fills: the record size,
	/// then the tick count of the last input.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct Win32LastInputInfo
	{
		internal uint cbSize;
		internal uint dwTime;
		internal static readonly int SizeOf = Marshal.SizeOf(typeof(Win32LastInputInfo));
	}
	#endregion

	/// <summary>
	/// Plugin for Chat Client
	/// </summary>
	public partial class Chat : System.Windows.Forms.UserControl, IPlugin, IMessageFilter
	{
		#region Enumeration

		/// <summary>
		/// PublicBeta takes the same branches as Licensed, except when the expiry dialog is
		/// dismissed; there only Licensed gets the demo display. None is the enum default, so if
		/// the reply's successful flag is false on a first check, the level stays None and LoadChat
		/// starts no login.
		/// </summary>
		private enum LicenseLevel
		{
			None,
			Licensed,
			Demo,
            PublicBeta
		}

		/// <summary>
		/// Lets NoLogin post itself, with its flag, to the UI thread through BeginInvoke.
		/// </summary>
		private delegate void NoLoginDelegate(bool bByAnotherUser);
		private delegate void StatusMessageDelegate(string strID, string strMessage);

		#endregion

		#region Class Data

        #region Constants

        /// <summary>
        /// The session-change window message and the two wParam codes that WndProc acts on; any
        /// other code is ignored.
        /// </summary>
        private const int SessionChangeMessage = 0x02B1;  
        private const int SessionLockParam = 0x7;  
        private const int SessionUnlockParam = 0x8;

        private const string PLUGIN_NAME  = "Collaborator";
        private const string PLUGIN_EVENT_PUBLICBETA = "PublicBetaChange";
        #endregion

		#region IPlugin Class Data
		private IShell m_oShell;
		#endregion

		#region Private Class Data
        private string m_strTempFolder;
        private string m_strChatFilesFolder;
        private string m_strHistoryFolder;

        private clsSettings m_oSettings;
		/// <summary>
		/// Activated treats a non-null value as the sign that the plug-in has already started.
		/// </summary>
		private clsChatManager m_oChatManager;
        /// <summary>
        /// Saved when idleness switches presence to Away; the unlock branch of WndProc and a
        /// licence timer that finds time left both put it back.
        /// </summary>
        private ctlState.OnlineState m_oLastState = ctlState.OnlineState.Available;

		/// <summary>
		/// Reused buffer for GetLastInputInfo; after a successful call dwTime holds the tick count
		/// of the session's last input.
		/// </summary>
		private Win32LastInputInfo m_oLastInput;
		private DateTime m_dtLastInputTime;
		/// <summary>
		/// Tick count of the last keyboard or mouse message seen by PreFilterMessage; the idle
		/// check compares it with dwTime and uses the later of the two.
		/// </summary>
		private uint m_nLastTickCount;
		/// <summary>
		/// Set once presence has gone to Away for idleness, which stops further idle checks; the
		/// session-unlock branch of WndProc clears it again.
		/// </summary>
		private bool m_bStateSwitchedOnIdle = false;

        private LicenseLevel m_nLicenseLevel;
        /// <summary>
        /// The licence timer compares this with DateTime.Now; for Licensed, the gap to it also
        /// gives the remaining run time in milliseconds.
        /// </summary>
        private DateTime m_dtLicenseExpire;
        /// <summary>
        /// Monthly price shown by the expiry dialog; the licence reading passes 12.95 as its
        /// fallback, and the no-reply path sets 12.95 directly.
        /// </summary>
        private decimal m_decPrice;

        /// <summary>
        /// Read only by the licence timer's not-expired branch, which then returns without
        /// restoring presence.
        /// </summary>
        private bool m_bReconnecting = false;
        /// <summary>The licence check found no time left: the licence timer ends the chat at once.</summary>
        private bool m_bLicenseEnded;

        /// <summary>
        /// Milliseconds. GetLicenseLevel keeps it at 5000 or more, and WndProc and
        /// StartLicenseTimer use it as the whole demo run after each restart.
        /// </summary>
        private int m_nDemoLength;
        private string m_strDemoProductCode;
        private string m_strLiveProductCode;

        /// <summary>
        /// Every creation here sets AutoReset to false, so it fires once per start; no
        /// SynchronizingObject is set, so Elapsed runs on a thread-pool thread.
        /// </summary>
        private System.Timers.Timer m_tmrLicense;
		#endregion

		#region UI Objects

		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.PictureBox btnAddColleague;
		private System.Windows.Forms.PictureBox btnFileSharing;
		private System.Windows.Forms.PictureBox pictureBox1;
		private ctlState ctlState1;
		private System.Windows.Forms.Timer timerIdle;
		private System.ComponentModel.IContainer components;
		private ctlColleagues ctlColleagues1;
        private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.Label lblNoLogin;
		private System.Windows.Forms.ToolTip toolTip1;
        private ctlStateMenu ctlStateMenu1;

        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        internal static extern bool GetLastInputInfo(out Win32LastInputInfo plii);

        /// <summary>
        /// Once this window's handle is registered, WndProc receives SessionChangeMessage with a
        /// lock or unlock code.
        /// </summary>
        [DllImport("wtsapi32.dll")]  
        static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);
  
        [DllImport("wtsapi32.dll")]  
        static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

		#endregion

		#endregion

		#region IPlugin properties / methods
		/// <summary>
		/// Gets the current online status of the present user.
		/// </summary>
		/// <remarks>
		/// IPlugin Method.
		/// </remarks>
		public ctlState.OnlineState Presence
		{
            get
            {
                return ctlState.OnlineState.Available;
            }
		}
		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public Chat()
		{
            InitializeComponent();

            this.lblNoLogin.BackColor = Color.White;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// ctlColleagues1, lblLoading and lblNoLogin all fill the same area and are switched by
		/// Visible: the list shows after a login, and lblNoLogin after NoLogin. timerIdle starts
		/// enabled with the default 100 ms interval, so idle checks run from construction on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnAddColleague = new System.Windows.Forms.PictureBox();
			this.btnFileSharing = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ctlState1 = new ctlState();
			this.timerIdle = new System.Windows.Forms.Timer(this.components);
			this.ctlColleagues1 = new ctlColleagues();
			this.lblLoading = new System.Windows.Forms.Label();
			this.lblNoLogin = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ctlStateMenu1 = new ctlStateMenu();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnAddColleague)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFileSharing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnAddColleague);
			this.pnlButtons.Controls.Add(this.btnFileSharing);
			this.pnlButtons.Controls.Add(this.pictureBox1);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(200, 32);
			// 
			// btnAddColleague
			// 
			this.btnAddColleague.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddColleague.Image = global::eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.AddContact;
			this.btnAddColleague.Location = new System.Drawing.Point(4, 4);
			this.btnAddColleague.Name = "btnAddColleague";
			this.btnAddColleague.Size = new System.Drawing.Size(24, 24);
			this.btnAddColleague.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.toolTip1.SetToolTip(this.btnAddColleague, "Add Colleague");
			this.btnAddColleague.TabStop = false;
			this.btnAddColleague.Click += new System.EventHandler(this.btnAddColleague_Click);
			// 
			// btnFileSharing
			// 
			this.btnFileSharing.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFileSharing.Image = global::eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.FileSharing;
			this.btnFileSharing.Location = new System.Drawing.Point(32, 4);
			this.btnFileSharing.Name = "btnFileSharing";
			this.btnFileSharing.Size = new System.Drawing.Size(24, 24);
			this.btnFileSharing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.toolTip1.SetToolTip(this.btnFileSharing, "Share a File");
			this.btnFileSharing.TabStop = false;
			this.btnFileSharing.Click += new System.EventHandler(this.btnFileSharing_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(60, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.TabStop = false;
			// 
			// ctlState1
			// 
			this.ctlState1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlState1.Name = "ctlState1";
			this.ctlState1.Click += new System.EventHandler(this.ctlState1_Click);
			this.ctlState1.ChangeStatusMessageEvent += this.ctlState1_ChangeStatusMessageEvent;
			this.ctlState1.StateChangedEvent += this.ctlState1_StateChangedEvent;
			// 
			// timerIdle
			// 
			this.timerIdle.Enabled = true;
			this.timerIdle.Tick += new System.EventHandler(this.timerIdle_Tick);
			// 
			// ctlColleagues1
			// 
			this.ctlColleagues1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlColleagues1.Name = "ctlColleagues1";
			this.ctlColleagues1.Visible = false;
			this.ctlColleagues1.DoubleClickedEvent += this.ctlColleagues1_DoubleClickedEvent;
			this.ctlColleagues1.UserOnListings += this.ctlColleagues1_UserOnListings;
			this.ctlColleagues1.UserOnLoanApplication += this.ctlColleagues1_UserOnLoanApplication;
			this.ctlColleagues1.UserCameOnline += this.ctlColleagues1_UserCameOnline;
			this.ctlColleagues1.ConfigureChat += this.ctlColleagues1_ConfigureChat;
			// 
			// lblLoading
			// 
			this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Visible = false;
			// 
			// lblNoLogin
			// 
			this.lblNoLogin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblNoLogin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoLogin.Name = "lblNoLogin";
			this.lblNoLogin.Visible = false;
			this.lblNoLogin.Click += new System.EventHandler(this.lblNoLogin_Click);
			// 
			// ctlStateMenu1
			// 
			this.ctlStateMenu1.ChangeMessageClickedEvent += this.ctlStateMenu1_ChangeMessageClickedEvent;
			this.ctlStateMenu1.OnlineStatusClick += this.ctlStateMenu1_OnlineStatusClick;
			// 
			// Chat
			// 
			this.Controls.Add(this.ctlColleagues1);
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.lblNoLogin);
			this.Controls.Add(this.ctlState1);
			this.Controls.Add(this.pnlButtons);
			this.Name = "Chat";
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnAddColleague)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFileSharing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Internal Zoom Methods

		/// <summary>
		/// Gets a copy of the user credentials.
		/// </summary>
		internal UserData UserData
		{
            get
            {
                // UserData, FullName and ColleagueManager all read through m_oChatManager, so they
                // need the chat to have started.
                return m_oChatManager.UserData;
            }
		}

		/// <summary>
		/// Gets the full name of the logged in user for the chat program.
		/// </summary>
		internal string FullName
		{
            get
            {
                return m_oChatManager.FullName;
            }
		}

		internal clsColleagueManager ColleagueManager
		{
            get
            {
                return m_oChatManager.ColleagueManager;
            }
		}

		#endregion

		#region IPlugin Methods
		/// <summary>
		/// Determines if the plugin can be unloaded currently without losing data.
		/// </summary>
		/// <returns>True if the plugin can be unloaded, false if the plugin is in use.</returns>
		/// <remarks>
		/// IPlugin Method.
		/// </remarks>
		public bool CanUnload()
		{
			return(false);
		}


		/// <summary>
		/// Gets the list of top level menu items for the plugin.
		/// </summary>
		/// <returns>The list of top level menu items for the plugin.</returns>
		/// <remarks>
		/// IPlugin Method.
		/// </remarks>
		public List<DynamicMenu> GetMenuItems()
		{
            // The chat's own commands: deleting the selected colleagues, and its options page.
            ButtonItem oDelete = new ButtonItem("menuDeleteColleague");
            oDelete.Click += new EventHandler(menuDeleteColleague_Click);
            ButtonItem oOptions = new ButtonItem("menuOptions");
            oOptions.Click += new EventHandler(menuOptions_Click);

            List<DynamicMenu> lstMenus = new List<DynamicMenu>();
            lstMenus.Add(new DynamicMenu(@"Chat\Delete Colleague", oDelete));
            lstMenus.Add(new DynamicMenu(@"Chat\Options", oOptions));
            return lstMenus;
		}

		/// <summary>
		/// A chance for the plugin to handle startup arguments. 
		/// </summary>
		/// <param name="args">Command line arguments.</param>
		/// <remarks>
		/// IPlugin Method.
		/// </remarks>
		public void CommandLineArgs(string[] args)
		{
			
		}

		/// <summary>
		/// Shuts down the plugin and relinquishes resources.
		/// </summary>
		/// <returns>True if the plugin was able to unload, false otherwise.</returns>
		/// <remarks>
		/// IPlugin Method.
		/// </remarks>
		public bool Unload()
		{
			return(false);
		}

        /// <summary>
        /// Sets this plugin as the active one to the IShell, call when the plugin has been switched to.
        /// </summary>
        /// <remarks>
        /// IPlugin Method.
        /// </remarks>
        public void Activated()
        {
            // The first activation starts the plug-in: settings, chat manager, licence, login.
            if (m_oChatManager == null)
                StartChat();
        }

		/// <summary>
		/// Sets this plugin as not the active one to the IShell, call when the plugin has been switched away from.
		/// </summary>
		/// <remarks>
		/// IPlugin Method.
		/// </remarks>
        public void Deactive()
        {
        }

		/// <summary>
		/// Handle for the plugin to communicate and connect to the Application shell.
		/// </summary>
		/// <remarks>
		/// IPlugin Property.
		/// </remarks>
		public IShell Shell
		{
            get
            {
                return m_oShell;
            }
            set
            {
                m_oShell = value;

                // Each non-null assignment adds one more handler; assigning null leaves the
                // earlier handlers attached.
                if (m_oShell != null)
                    m_oShell.ShellActionEvent += new ShellAction(m_oShell_ShellActionEvent);
            }
		}



        private void m_oShell_ShellActionEvent(ShellEventArgs args)
        {
                    
        }

        #endregion

        #region IPlugin Properties
        /// <summary>
        /// Gets the dirty flag for the plugin.
        /// </summary>
        /// <value>
        /// True is the data associated with the plugin has changed.
        /// </value>
        public bool IsDirty
        {
            get
            {
                return false;
            }
        }
        #endregion

		#region Private Methods

		private void btnFileSharing_Click(object sender, EventArgs e)
		{
            // Walks the colleague list under its SyncRoot and opens one modal share dialog, in
            // list order, for each colleague who is not Offline. The lock stays held until the
            // last dialog closes.
            Colleagues lstColleagues = ctlColleagues1.Colleagues;

            lock (((System.Collections.ICollection)lstColleagues).SyncRoot)
            {
                for (int i = 0; i < lstColleagues.Count; i++)
                {
                    ctlColleague ctl = (ctlColleague)lstColleagues[i];

                    if (ctl.State != ctlState.OnlineState.Offline)
                        ShowFileShare(ctl);
                }
            }   
		}

        private void ShowFileShare(ctlColleague ctl)
        {
            ChatFileShare frm = new ChatFileShare(ctl);

            if (frm.ShowDialog(m_oShell.ParentForm) == DialogResult.OK)
            {
                // The slot order is fixed for the worker: 0 arguments, 1 GUID, 2 colleague ID, 3
                // colleague name. The send is queued on the thread pool so the dialog's caller
                // returns at once.
                string[] strArgs = new string[4];
                strArgs[0] = frm.Arguments;
                strArgs[1] = frm.GUID;
                strArgs[2] = ctl.ID;
                strArgs[3] = ctl.Name;
                ThreadPool.QueueUserWorkItem(SendFileBackground, strArgs);
            }
        }

		private void btnAddColleague_Click(object sender, EventArgs e)
		{
            frmSoapBoxConnect frm = new frmSoapBoxConnect();

			if (frm.ShowDialog(m_oShell.ParentForm) == DialogResult.OK) 
                m_oChatManager.ColleagueManager.Add(frm.Coversant);
		}

        private void LoginBackgroundComplete()
        {
            // Off-thread callers are re-entered through Invoke. On the UI thread it raises
            // OnChildLoaded, swaps the loading label for the list and marks the list logged in.
            if (InvokeRequired)
                this.Invoke(new MethodInvoker(LoginBackgroundComplete));
            else
            {
                OnChildLoaded(new PluginLoadedArgs(m_strFullName, this));
                this.lblLoading.Visible = false;
                this.ctlColleagues1.Visible = true;
                this.ctlColleagues1.LoggedIn = true;
            }
        }
        
        private void LoginBackground()
        {
            // Repeats until Login succeeds. After each failure a login dialog appears: OK stores
            // the new credentials, saves them to the shell storage path when RememberChange is
            // set, and retries; any other answer closes the selected tab and ends the thread.
            while (!m_oChatManager.Login(m_oChatManager.UserData))
            {
                // IsDisposed is checked again around each blocking step, because the control can
                // be disposed while this worker waits on the server or on the dialog.
                if (this.IsDisposed)
                    return;

                // No login - present the dialog.
                ChatLogin loginForm = new ChatLogin(m_oShell.ParentForm, m_oChatManager.UserData);

                if (this.IsDisposed)
                    return;

                if (loginForm.ShowDialog() == DialogResult.OK)
                {
                    m_oChatManager.UserData = loginForm.UserData;
                    if (loginForm.RememberChange)
                        loginForm.UserData.SaveUserInfo(m_oShell.GetStoragePath());
                }
                else
                {
                    if (this.IsDisposed)
                        return;

                    m_oShell.CloseSelectedTabPage();

                    return;
                }
            }

            if (this.IsDisposed)
                return;

            // LoadAWSPages runs on this worker before the UI thread takes over; Invoke blocks
            // until LoginBackgroundComplete has finished.
            LoadAWSPages();
            this.Invoke(new MethodInvoker(LoginBackgroundComplete));
        }

        private void ChatManager_LoginException(Exception ex)
        {
            // BeginInvoke posts the error without waiting, so the thread that raised it is not
            // held while OnError runs.
            if (InvokeRequired)
            {
                object[] oParams = { ex };
                BeginInvoke(new clsChatManager.ChatLoginExceptionDelegate(ChatManager_LoginException), oParams);
            }
            else
            {

                OnError(new PluginErrorArgs(m_strFullName, this, "Chat Login Error", "An error occurred while logging into the chat server.  Please ensure you are connected to the internet.", ex));
            }
        }

        private void ChatManager_LoggedInOnOtherMachine()
        {
            // Uses blocking Invoke, unlike the login-error path. The list is hidden and marked
            // logged out, presence goes to Offline and lblNoLogin offers a new login;
            // OnChildLoaded is raised only if the list had been logged in.
            if (InvokeRequired)
                Invoke(new MethodInvoker(ChatManager_LoggedInOnOtherMachine));
            else
            {
                bool bLastState = ctlColleagues1.LoggedIn;
                ctlColleagues1.LoggedIn = false;
                ctlColleagues1.Visible = false;
                this.ctlState1.SetOnlineState(ctlState.OnlineState.Offline);
                this.lblNoLogin.Text = "Logged in elsewhere.  Click to gain control.";
                this.lblNoLogin.Visible = true;
                this.BringToFront();

                if (bLastState != false)
                    OnChildLoaded(new PluginLoadedArgs(m_strFullName, this));
            }
        }

        private void ctlColleagues1_UserOnListings(string strID)
        {
            // Only colleagues the manager knows are mapped; MapUser is posted to the UI thread
            // with a lead page address and a note naming the source.
            if (m_oChatManager.ColleagueManager.Contains(strID))
            {
                this.BeginInvoke(new NameEmailLeadDelegate(MapUser), new object[] { strID, @"https://secure.leadportal.example/chat/lead_customer.cfm", "Contacted from the chat program" });
            }
        }

        private void ctlColleagues1_UserOnLoanApplication(string strID)
        {
            if (m_oChatManager.ColleagueManager.Contains(strID))
            {

                // The as-cast skips entries that are not Colleague objects; the five fields copied
                // into ChatUserData are all the loan-application event carries.
                Colleague col = m_oChatManager.ColleagueManager[strID] as Colleague;

                if (col != null)
                {

                    ChatUserData dataColleague = new ChatUserData();
                    dataColleague.ID = col.ID;
                    dataColleague.Name = col.Name;
                    dataColleague.FullName = col.FullName;
                    dataColleague.FirstName = col.FirstName;
                    dataColleague.LastName = col.LastName;

                    OnGotChatLoanApplication(new ChatLoanApplicationArgs(dataColleague));
                }
            }
        }

        private void ChatManager_UserOnOrders(string strID)
        {
            // Same as the listings case, but with the title-order page and its own note.
            if (m_oChatManager.ColleagueManager.Contains(strID))
            {
                this.BeginInvoke(new NameEmailLeadDelegate(MapUser), new object[] { strID, @"https://secure.titleportal.example/chat/lead_title_customer.cfm", "Title orders from the chat program" });
            }
        }

        private void ctlColleagues1_UserCameOnline(string strName, string strID)
        {
            PopupUserAction(strID, GetToast);
        }

        private void ctlColleagues1_ConfigureChat()
        {
            // This event and the Options menu both open the chat options page, and both do nothing
            // when no shell is set.
            if (m_oShell != null)
                m_oShell.ShowOptionTabPage(OptionsTabPageType.Chat);
        }

        private void ctlState1_Click(object sender, EventArgs e)
        {
            // A click sends the control's current state to the manager, without the Offline
            // handling that ctlState1_StateChangedEvent applies.
            m_oChatManager.SetOnlineState(ctlState1.State);
        }

        private void ctlState1_ChangeStatusMessageEvent(object sender, EventArgs e)
        {
            ChangeStatusMessage();
        }

        private void ChatManager_ColleagueSelected(ctlColleague sender)
        {
            ctlColleagues1.SelectColleague(sender);
        }

		private void ctlColleagues1_DoubleClickedEvent(ctlColleague sender)
		{
			m_oChatManager.CreateColleagueConversation(sender);
		}

        private void ctlState1_StateChangedEvent()
        {
            // Offline is not sent to the server. NoLogin(false) closes the connection instead, so
            // the label shows the paused wording for Demo, Licensed and PublicBeta and "Not logged
            // in" for None. All other states go to the manager.
            switch (ctlState1.State)
            {
                case ctlState.OnlineState.Offline:
                    this.NoLogin(false);
                    break;
                default:
                    m_oChatManager.SetOnlineState(ctlState1.State);
                    break;
            }
        }

		private void ctlStateMenu1_ChangeMessageClickedEvent()
		{
			ChangeStatusMessage();
		}

		private void ctlStateMenu1_OnlineStatusClick(object sender, ctlStateMenu.OnlineStatusClickEventArgs e)
		{
			// The switch has only a default, so every state, Offline included, goes straight to
			// the manager.
			switch (e.State)
			{
                default:
                    m_oChatManager.SetOnlineState(e.State);
					break;
			}
		}

		private void lblNoLogin_Click(object sender, EventArgs e)
		{
			// Runs Login synchronously on the UI thread with the stored credentials, without the
			// retry dialog that LoginBackground offers.
			this.m_oChatManager.Login(UserData);
		}

		private void menuDeleteColleague_Click(object sender, EventArgs e)
		{
            // Each selected colleague is removed by ID through the colleague manager; an empty
            // selection does nothing.
            Colleagues lstColleagues = ctlColleagues1.GetSelectedColleagues();

            if (lstColleagues.Count > 0)
            {
                foreach (ctlColleague ctl in lstColleagues)
                {
                    m_oChatManager.ColleagueManager.Remove(ctl.ID);
                }
            }
		}


        private void menuOptions_Click(object sender, EventArgs e)
        {
            if (m_oShell != null)
                m_oShell.ShowOptionTabPage(OptionsTabPageType.Chat);

        }

        #region File Sharing

        private void IncomingFileTransferComplete(string strName, string strFile, bool bUpdated, string strID)
        {
            // A sender the manager knows is also mapped as a lead; the toast below is shown for
            // every completed transfer.
            if (m_oChatManager.ColleagueManager.Contains(strID))
            {
                this.BeginInvoke(new NameEmailLeadDelegate(MapUser), new object[] { strID, @"https://secure.leadportal.example/chat/lead_customer.cfm", "Shared a file with you" });
            }

            // The factory gets the colleague ID and the popup's click handler, and attaches that
            // handler before its own preview or open-folder handler.
            PopupUserAction(strID, delegate(string strID2, frmToastBase.ToastClickedDelegate oToastClicked)
            {
                frmFileToast frm = new frmFileToast(strID2, strName, strFile, bUpdated);
                frm.ToastClicked += oToastClicked;
                frm.ToastClicked += delegate
                {
                    // Preview opens the received file by its name under the chat files folder; any
                    // other button hides the toast and opens that folder through the shell.
                    if (frm.ClickedButton == frmFileToast.Clicked.Preview)
                    {
                        PreviewFile(Path.Combine(m_strChatFilesFolder, strFile), strName);
                    }
                    else
                    {
                        // Open folder button clicked.
                        frm.Hide();
                        Process.Start(m_strChatFilesFolder);
                    }
                };
                return frm;
            }
            );
        }
        #endregion

        private void timerIdle_Tick(object sender, EventArgs e)
		{
			// Checks only until presence has been switched for idleness, and only while the
			// change-to-away option holds the string True.
			if (!m_bStateSwitchedOnIdle && this.m_oSettings.Options[ctlSettingsOptionsPage.CHECKBOX_CHANGE_TO_AWAY_IDLE] == "True")
			{
				#region Win32 Idle
				
				// Calculate the elapsed time since the last input.
				m_oLastInput.cbSize = (uint)Win32LastInputInfo.SizeOf;
				// cbSize must hold the struct size before the call, as GetLastInputInfo requires.
				// Without user32 (Mono), the last input of the desktop's own windows
				// (m_nLastTickCount, see PreFilterMessage) is taken.
				bool bLastInput;
				try { bLastInput = GetLastInputInfo(out m_oLastInput); }
				catch (DllNotFoundException) { m_oLastInput.dwTime = 0; bLastInput = true; }
				catch (EntryPointNotFoundException) { m_oLastInput.dwTime = 0; bLastInput = true; }
				if (bLastInput)
				{
					// Uses the later of the session's last input and the last message seen by
					// PreFilterMessage. Example: TickCount 700000, dwTime 400000 and a filter
					// count of 450000 give ticks 450000 and elapsed 250 seconds.
					uint ticks = (m_oLastInput.dwTime > m_nLastTickCount) ? (uint)m_oLastInput.dwTime : (uint)m_nLastTickCount;
					uint elapsed = (uint)((Environment.TickCount - ticks)/1000);

					// The option is parsed as whole seconds and must be exceeded, not just
					// reached: with 300, an elapsed time of 300 keeps the state and 301 switches
					// to Away. A non-numeric option makes int.Parse throw here.
					if(elapsed > int.Parse(this.m_oSettings.Options[ctlSettingsOptionsPage.COMBO_CHANGE_TO_AWAY_TIME]))
					{
						m_bStateSwitchedOnIdle = true;
                        m_oLastState = ctlState1.State;
                        ctlState1.State = ctlState.OnlineState.Away;
                        m_oChatManager.SetOnlineState(ctlState.OnlineState.Away);
					}
				}

				#endregion
			}
		}

        private void m_tmrLicense_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread, or on the caller's thread when StartLicenseTimer calls
            // it. Past the expiry date the chat ends according to the level, and None matches no
            // case. Before that date, presence returns to m_oLastState unless a reconnect is under
            // way.
            DateTime dtNow = DateTime.Now;

            if (dtNow > m_dtLicenseExpire)
            {
                switch (m_nLicenseLevel)
                {
                    // For Demo the state control shows the demo mark, NoLogin(true) shows "Demo
                    // time ended", and the purchase offer is posted to the UI thread.
                    case LicenseLevel.Demo:

                        ctlState1.SetDemo();
                        this.NoLogin(true);
                        this.BeginInvoke(new MethodInvoker(ShowPurchase));
                        break;

                    case LicenseLevel.Licensed:
                    case LicenseLevel.PublicBeta:

                        // Orders use the live product code. Yes opens the order when OrderOcx
                        // exists. No starts a normal-user copy of the program with -DownloadChat
                        // and exits this process at once. Any other answer leaves the chat
                        // stopped, and Licensed shows the demo mark.
                        m_strOrderProductCode = m_strLiveProductCode;

                        this.NoLogin(true);
                    
                        // Expired license.
                        DialogResult drResult = eldefen.Common.Library.dialog.ShowExpirationDialog(m_decPrice, this);

                        if (DialogResult.Yes == drResult)
                        {
                            if (OrderOcx != null)
                                OrderOcx.OpenOrder("Chat", new EMailAddress("support@chatvendor.example", "Marketing"), StatusChange.None);
                        }
                        else if (DialogResult.No == drResult)
                        {
                            // Create new low admin level session.
                            eldefen.Common.Library.UserConfig ocfgNormalUser = eldefen.Common.Library.UserConfig.Create(eldefen.Common.Library.UserLevel.Normal);

                            // The current process's StartInfo is reused and overwritten; output
                            // redirection requires UseShellExecute to be false, and no window is
                            // created.
                            ProcessStartInfo oStart = Process.GetCurrentProcess().StartInfo;
                            oStart.Arguments = "-DownloadChat";
                            oStart.Verb = ocfgNormalUser.GetVerb();
                            oStart.FileName = ocfgNormalUser.GetExe();
                            oStart.RedirectStandardOutput = true;
                            oStart.RedirectStandardError = true;
                            oStart.CreateNoWindow = true;
                            oStart.UseShellExecute = false;
                            oStart.WorkingDirectory = Application.StartupPath;
                            Process oProcess = Process.Start(oStart);

                            Environment.Exit(0);
                        }
                        else
                        {
                            switch (m_nLicenseLevel)
                            {
                                case LicenseLevel.Licensed:
                                    ctlState1.SetDemo();
                                    break;
                            }

                            this.NoLogin(true);
                            break;
                        }
                        break;
                }
            }
            else
            {
                if (m_bReconnecting)
                    return;

                this.ctlState1.SetOnlineState(m_oLastState);
            }
        }

        /// <summary>Notes the time of the keyboard and mouse input the desktop's windows get.</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // Only the keyboard and mouse message ranges update the count; the filter returns
            // false for every message, so none is swallowed.
            if ((m.Msg >= 0x100 && m.Msg <= 0x109) || (m.Msg >= 0x200 && m.Msg <= 0x20E))
                m_nLastTickCount = (uint)Environment.TickCount;
            return false;
        }

        [DebuggerHidden]
		protected override void WndProc( ref Message m )
		{
			// base.WndProc runs first, so the control handles every message as usual before the
			// session codes are read.
			base.WndProc(ref m);

            if (m.Msg == SessionChangeMessage)
            {

                switch ((int)m.WParam)
                {
                    // Unlock clears the idle flag, restores the saved state and rebuilds the
                    // one-shot licence timer. A demo gets its full m_nDemoLength again; Licensed
                    // and PublicBeta get the milliseconds left before the expiry date, clamped at
                    // 0. NoLogin(false) then closes the connection with the paused wording.
                    case SessionUnlockParam:
                        m_bStateSwitchedOnIdle = false;
                        ctlState1.State = m_oLastState;
                        switch (m_nLicenseLevel)
                        {
                            case LicenseLevel.Licensed:
                            case LicenseLevel.PublicBeta:
                            case LicenseLevel.Demo:

                                int nTimeToRun = 0;

                                // Example: an expiry 90 seconds away gives 90000 ms for a licensed
                                // run.
                                if (LicenseLevel.Demo == m_nLicenseLevel)
                                    nTimeToRun = m_nDemoLength;
                                else
                                    nTimeToRun = (int)((TimeSpan)(m_dtLicenseExpire - DateTime.Now)).TotalMilliseconds;

                                if (nTimeToRun < 0)
                                    nTimeToRun = 0;

                                m_tmrLicense = new System.Timers.Timer(nTimeToRun);
                                m_tmrLicense.AutoReset = false;
                                m_tmrLicense.Elapsed += new ElapsedEventHandler(m_tmrLicense_Elapsed);
                                m_tmrLicense.Enabled = true;
                                break;
                            case LicenseLevel.None:
                                m_tmrLicense = null;
                                break;
                        }

                        this.NoLogin(false);
                        break;

                    // Lock stops and drops the licence timer so that no run time passes while
                    // locked, then NoLogin(true) closes the connection with the "ended" wording.
                    case SessionLockParam:
                        switch (m_nLicenseLevel)
                        {
                            case LicenseLevel.Licensed:
                            case LicenseLevel.PublicBeta:
                            case LicenseLevel.Demo:
                                if (null != m_tmrLicense)
                                {
                                    m_tmrLicense.Enabled = false;
                                    m_tmrLicense = null;
                                }
                                break;
                        }
                        this.NoLogin(true);
                        break;
                }
            }
		}

		#region Methods

		/// <summary>
		/// The dialog starts from the saved status message. On OK the text is saved to Settings,
		/// shown in ctlState1 and sent to the manager together with this control's BeginInvoke.
		/// </summary>
		private void ChangeStatusMessage()
		{
			frmChangeStatusMessage frm = new frmChangeStatusMessage(Settings.StatusMessage);
			if(frm.ShowDialog() == DialogResult.OK)
			{
				Settings.StatusMessage = frm.StatusMessage;
                this.ctlState1.StatusMessage = frm.StatusMessage;
                m_oChatManager.ChangeStatusMessage(this.ctlState1.StatusMessage, this.BeginInvoke);
			}
		}

		private void CreateColleagueControl()
		{
            // Copies the list entry's status message onto the control returned for the
            // conversation; nothing happens when no colleague is selected.
            ctlColleague ctl = ctlColleagues1.GetSelectedColleague();

            if (ctl != null)
            {
                ctlColleague col = m_oChatManager.CreateColleagueConversation(ctl);

                col.StatusMessage = ctl.StatusMessage;
            }
		}

	    private void DoChatAuthentication()
	    {
	        // Skips authentication entirely when no internet connection is found. The request
	        // names the user by user name and password hash, and the device by computer name and
	        // IP.
	        if (false == NetUtilities.InternetIsConnected())
	        {
	            return;
	        }
	        
	        ChatAuthentication sender = new ChatAuthentication();

	        sender.Username = UserData.UserName;
	        sender.PasswordHash = UserData.PasswordHash;
	        sender.IsBackground = false;
	        sender.Product = "CoBroker";
            sender.Device = clsNetworkManager.ComputerName;
            sender.IPAddress = clsNetworkManager.IP;

	        m_oChatManager.ChatAuthenticate(sender, this.BeginInvoke);
	    }

	    private void GetAWSPages()
	    {
	        eldefen.Common.Library.Splash.BeginAWS(@"Chat/intro.html");
	    }

        private void GetLicenseLevel()
        {
            bool bSuccessful;

            // Asks the server for the chat licence with a 3000 ms timeout, adding an admin level
            // when the application has administrative rights, and sets the level, expiry, price,
            // product codes, demo length and licence timer from the reply.
            clsNetworkManager oNet = new clsNetworkManager(m_oShell.GetSettings().ServerName + "/api_xml/GetCurrentVersion.cfm");

            NameValueCollection oParams = new NameValueCollection();
            oParams.Add("Product", "Chat");
            oParams.Add("NoForward", "true");

            if (eldefen.Common.Library.Instance.ApplicationData.HasAdministrativeRights)
                oParams.Add("Level", "Admin");

            oNet.TimeOut = 3000;
            oNet.Parameters = oParams;

            XmlDocWrapper oDoc = oNet.RequestPageErrorCorrected();

            if (oDoc != null)
            {
                // When the successful flag is false, nothing below runs, so the level, codes and
                // timer stay as they were.
                bSuccessful = oDoc.GetElementValueBoolEx("response/results", "successful");

                if (bSuccessful)
                {
                    int nTimeToRun = 0;

                    lock (oDoc.ReaderSyncRoot)
                    {
                        m_strLiveProductCode = oDoc.GetFirstNodeValue("response/results/live_product_code");
                        m_strDemoProductCode = oDoc.GetFirstNodeValue("response/results/demo_product_code");

                        // An empty demo code falls back to the live code. The two codes are then
                        // equal, so the order code comes from the licence's productCode.
                        if (m_strDemoProductCode.Length == 0)
                            m_strDemoProductCode = m_strLiveProductCode;

                        if (oDoc.GetFirstNodeValueByNode("response/results/license") != null)
                        {
                            // demoValid selects Demo with the server's demoLength; otherwise the
                            // level is Licensed and runs until expireDate. Example: an expiry 2
                            // hours ahead gives 7200000 ms.
                            if (oDoc.GetElementValueBool("response/results/license", "demoValid", false))
                            {
                                m_nLicenseLevel = LicenseLevel.Demo;
                                
                                nTimeToRun = oDoc.GetElementValueInt("response/results/license", "demoLength");
                                m_dtLicenseExpire = oDoc.GetElementValueDateTime("response/results/license", "expireDate");
                            }
                            else
                            {
                                m_nLicenseLevel = LicenseLevel.Licensed;

                                m_dtLicenseExpire = oDoc.GetElementValueDateTime("response/results/license", "expireDate");
                                nTimeToRun = (int)((TimeSpan)(m_dtLicenseExpire - DateTime.Now)).TotalMilliseconds;
                            }

                            if (m_strLiveProductCode != m_strDemoProductCode)
                                m_strOrderProductCode = m_strLiveProductCode;
                            else
                                m_strOrderProductCode = oDoc.GetFirstNodeValue("response/results/license/productCode");
                        }
                        else
                        {
                            // No licence element is treated as a demo that has already ended: the
                            // expiry is now and the run time is -1.
                            m_dtLicenseExpire = DateTime.Now;
                            nTimeToRun = -1;
                            m_nLicenseLevel = LicenseLevel.Demo;
                        }

                        m_decPrice = oDoc.GetElementValueDecimal("response/results/price", "monthly", 12.95m);
                        
                        // At least 5000 ms: an ended demo's -1 becomes 5000, while a demoLength of
                        // 60000 stays 60000. For Licensed this also stores the remaining time.
                        m_nDemoLength = Math.Max(nTimeToRun, 5000);

                        // The application version, as a number, decides where the public-beta flag
                        // is read: from the licence element at 1000055 and above, from the
                        // public_beta element below that.
                        if(clsConvert.VersionToDouble(eldefen.Common.Library.Instance.ApplicationVersion.Version) >= 1000055)
                            ctlColleagues1.SetPublicBeta(oDoc.GetAttributeValueBool("response/results/license", "ispublicbeta"));

                        else
                            ctlColleagues1.SetPublicBeta(oDoc.GetAttributeValueBool("response/results/public_beta/chat", "enabled"));

                        // remove_chat set to True overrides everything above: the level becomes
                        // None, so no timer is made and LoadChat shows "Not logged in".
                        if (oDoc.GetFirstNodeValue("response/results/license/remove_chat") == "True")
                        {
                            m_nLicenseLevel = LicenseLevel.None;
                            nTimeToRun = 0;
                        }
                    }

                    switch (m_nLicenseLevel)
                    {
                        case LicenseLevel.Licensed:
                        case LicenseLevel.PublicBeta:
                        case LicenseLevel.Demo:
                            // An expired demo (-1) or licence fires at once: a timer takes no
                            // interval under 1 ms. It ends the chat, so no login is started.
                            m_bLicenseEnded = nTimeToRun <= 0;
                            m_tmrLicense = new System.Timers.Timer(Math.Max(nTimeToRun, 1));
                            m_tmrLicense.AutoReset = false;
                            m_tmrLicense.Elapsed += new ElapsedEventHandler(m_tmrLicense_Elapsed);
                            m_tmrLicense.Enabled = true;
                            break;
                    }
                }
            }
            else
            {
                // Fallback when no reply arrives: a demo already past its expiry with the 5000 ms
                // minimum, so the login still starts and the timer ends the chat about 5 seconds
                // later.
                m_nDemoLength = 5000;
                m_strDemoProductCode = "AMLSCHATDEMO";
                m_strLiveProductCode = "AMLSCHAT";

                m_nLicenseLevel = LicenseLevel.Demo;
                m_dtLicenseExpire = DateTime.Now;
                m_decPrice = 12.95m;

                m_tmrLicense = new System.Timers.Timer(m_nDemoLength);
                m_tmrLicense.AutoReset = false;
                m_tmrLicense.Elapsed += new ElapsedEventHandler(m_tmrLicense_Elapsed);
                m_tmrLicense.Enabled = true;
            }
        }

        /// <summary>
        /// Handlers are attached before the login thread starts, so events raised during the first
        /// login are not missed. Level None never attempts a login, nor does a licence the check found ended.
        /// </summary>
        private void LoadChat()
        {
            m_oChatManager.LoginException += new clsChatManager.ChatLoginExceptionDelegate(ChatManager_LoginException);
            m_oChatManager.LoggedInOnOtherMachine +=new clsChatManager.NoParamsDelegate(ChatManager_LoggedInOnOtherMachine);

            m_oChatManager.FileTransferSuccess += IncomingFileTransferComplete;

            if (m_bLicenseEnded)
                return;
            if (m_nLicenseLevel == LicenseLevel.Licensed || m_nLicenseLevel == LicenseLevel.PublicBeta || m_nLicenseLevel == LicenseLevel.Demo)
            {
                this.lblLoading.Visible = true;
                // A background thread, so it does not keep the process alive; it is stored in
                // m_oSpawnerThread so that NoLogin can abort it.
                Thread thdLogin = new Thread(LoginBackground);
                thdLogin.IsBackground = true;
                thdLogin.Start();
                m_oSpawnerThread = thdLogin;
            }
            else
            {
                this.NoLogin(false);
            }
        }

        private void NoLogin(bool bByAnotherUser)
        {
            // The login thread is aborted before any UI work, on whichever thread NoLogin was
            // called from; the UI part then runs through BeginInvoke when needed.
            if (null != m_oSpawnerThread)
                m_oSpawnerThread.Abort();
            
            if (InvokeRequired)
            {
                object[] oParams = { bByAnotherUser };

                this.BeginInvoke(new NoLoginDelegate(NoLogin), oParams);
            }
            else
            {
                // The previous LoggedIn value decides whether OnChildLoaded is raised, so a repeat
                // call on a list that is already logged out raises nothing.
                bool bLastState = ctlColleagues1.LoggedIn;
                ctlColleagues1.LoggedIn = false;
                this.m_oChatManager.CloseConnection();
                ctlColleagues1.Visible = false;
                this.lblLoading.Visible = false;
                this.lblNoLogin.Visible = true;
                this.ctlState1.SetOnlineState(ctlState.OnlineState.Offline);
                
                // True gives "Demo time ended" or "License ended", false gives the paused wording,
                // and None always reads "Not logged in".
                switch (m_nLicenseLevel)
                {
                    case LicenseLevel.Demo:
                        if (bByAnotherUser)
                            this.lblNoLogin.Text = "Demo time ended";
                        else
                            this.lblNoLogin.Text = "Demo time has been paused";
                        break;
                    case LicenseLevel.Licensed:
                    case LicenseLevel.PublicBeta:
                        if (bByAnotherUser)
                            this.lblNoLogin.Text = "License ended";
                        else
                            this.lblNoLogin.Text = "Chat paused";
                        break;
                    default:
                        this.lblNoLogin.Text = "Not logged in";
                        break;
                }

                this.BringToFront();

                if (bLastState != false)
                    OnChildLoaded(new PluginLoadedArgs(m_strFullName, this));
            }
        }

        private void SetAway()
        {
            // The same switch as the idle timer makes, but m_oLastState is not saved first, so a
            // later restore uses the state saved earlier.
            ctlState1.State = ctlState.OnlineState.Away;
            m_bStateSwitchedOnIdle = true;
            m_oChatManager.SetOnlineState(ctlState.OnlineState.Away);
        }

        private void ShowPurchase()
        {
            // Only Demo reaches the upgrade dialog; ShowUpgrade checks the level again, so other
            // levels show nothing.
            switch (m_nLicenseLevel)
            {
                case LicenseLevel.Demo:
                    ShowUpgrade(frmUpgrade.Source.NativeProductMenu);
                    break;
            }
        }

        private void ShowUpgrade(frmUpgrade.Source nSource)
        {
            switch (m_nLicenseLevel)
            {
                case LicenseLevel.Demo:

                    frmUpgrade frm = new frmUpgrade(nSource);
                    frm.ShowDialog(this);
                    break;
            }
        }

        private void StartLicenseTimer()
        {
            // Does nothing until a licence timer exists. A demo restarts with its full length;
            // other levels use the remaining time, and a passed expiry runs the Elapsed handler at
            // once on the calling thread. Example: an expiry 90 seconds ahead sets Interval to
            // 90000.
            if (null != m_tmrLicense)
            {
                int nTimeToRun;

                if (LicenseLevel.Demo == m_nLicenseLevel)
                    nTimeToRun = m_nDemoLength;
                else
                    nTimeToRun = (int)((TimeSpan)(m_dtLicenseExpire - DateTime.Now)).TotalMilliseconds;

                if (nTimeToRun < 0)
                    nTimeToRun = 0;

                if (nTimeToRun > 0)
                {
                    m_tmrLicense.Interval = nTimeToRun;
                    m_tmrLicense.Enabled = true;
                }
                else
                    this.m_tmrLicense_Elapsed(null, null);
            }
        }
        #endregion

        #endregion
    }
}
