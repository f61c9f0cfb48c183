/*
 * Shows the loan applications as a scrolling list of ctlLoanApp rows inside the host shell, and
 * watches a folder for newly downloaded loan files. LoanApps_Load builds the settings and the
 * controller from the main form, then starts two System.Timers timers. One is a one-shot scan that
 * restarts itself after each pass over the download folder. The other saves changed loan apps and
 * the downloaded-ID list every five minutes. The rows are built only when the controller raises
 * LoanAppLoadComplete, and saving is held back until that has happened. The toolbar toggles one
 * filter panel at a time and pushes filter values into the controller, while a new download
 * reloads the list and prompts the user on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using eldefen.Common.PluginLib;
using System.Timers;

using eldefen.XSitesDesktop.Plugins.LoanApps.Controls;
using eldefen.XSitesDesktop.Common;
using eldefen.Mortgage.LoanApp.Calyx;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	public partial class LoanApps : UserControl, IPlugin
	{
		private const string PLUGIN_NAME = "Loan Applications";

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox btnRefresh;
		private System.Windows.Forms.PictureBox btnFind;
		private System.Windows.Forms.PictureBox btnAlpha;
		private System.Windows.Forms.PictureBox btnFilter;
		private System.Windows.Forms.PictureBox btnLoanApp;
		private System.Windows.Forms.PictureBox btnStatus;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.PictureBox pictureBox8;
		private ctlFind ctlFind1;
		private ctlAlphaFilter ctlAlphaFilter1;
		private ctlOfficerFilter ctlOfficerFilter1;
		private ctlLoanAppMenu ctlLoanAppMenu1;
		private ctlStatusMenu ctlStatusMenu1;
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.Label lblNone;
		private System.Windows.Forms.Panel pnlApps;
		private System.Windows.Forms.Label lblLimit;
		private System.IO.FileSystemWatcher fileSystemWatcher1;
		private System.IO.FileSystemWatcher fileSystemWatcher2;
		private System.Windows.Forms.ToolTip toolTip1;

		private IShell m_oShell;
		private clsController m_oController;
		private clsSettings m_oSettings;

		/// <summary>
		/// Each flag mirrors whether its filter panel (find, alpha, officer) is open; the toggle
		/// handlers, ClearFilters and the Hide methods keep flag and Visible in step.
		/// </summary>
		private bool m_bFind;
		private bool m_bAlpha;
		private bool m_bGroup;

		/// <summary>
		/// Throttles CheckForUpdatedStatus to one pass per five minutes; DownloadNewLoan also
		/// stamps it, so a new download pushes the next status poll back.
		/// </summary>
		private DateTime m_dtLastLoanCheck;
		/// <summary>
		/// Set to ApplicationPath + "TempLoanApps\" on Load, then replaced by DataPath +
		/// "\SavedLoanApps\" on every folder scan; export and print write LoanApp.hcons here.
		/// </summary>
		private string m_strTempFolder;
		/// <summary>
		/// False until Controller_LoanAppLoadComplete runs; the exit handler and WriteCompletes
		/// save nothing before then.
		/// </summary>
		private bool m_bAppsLoaded;
		/// <summary>
		/// Loaded from settings on Load and written back on exit and by the five-minute timer, so
		/// it survives restarts.
		/// </summary>
		private List<int> m_arrDownloadedLoanAppIDs;

		/// <summary>
		/// Created without a SynchronizingObject, so both timers raise Elapsed on thread-pool
		/// threads rather than on the UI thread.
		/// </summary>
		private System.Timers.Timer m_tmrWriteCompletes;
		private System.Timers.Timer m_tmrCheckNewApps;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnRefresh = new System.Windows.Forms.PictureBox();
			this.btnFind = new System.Windows.Forms.PictureBox();
			this.btnAlpha = new System.Windows.Forms.PictureBox();
			this.btnFilter = new System.Windows.Forms.PictureBox();
			this.btnLoanApp = new System.Windows.Forms.PictureBox();
			this.btnStatus = new System.Windows.Forms.PictureBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.ctlFind1 = new ctlFind();
			this.ctlAlphaFilter1 = new ctlAlphaFilter();
			this.ctlOfficerFilter1 = new ctlOfficerFilter();
			this.ctlLoanAppMenu1 = new ctlLoanAppMenu();
			this.ctlStatusMenu1 = new ctlStatusMenu();
			this.lblLoading = new System.Windows.Forms.Label();
			this.lblNone = new System.Windows.Forms.Label();
			this.pnlApps = new System.Windows.Forms.Panel();
			this.lblLimit = new System.Windows.Forms.Label();
			this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
			this.fileSystemWatcher2 = new System.IO.FileSystemWatcher();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher2)).BeginInit();
			this.SuspendLayout();
			// pictureBox1
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			// btnRefresh
			this.btnRefresh.Location = new System.Drawing.Point(36, 4);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(32, 32);
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// btnFind
			this.btnFind.Location = new System.Drawing.Point(72, 4);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(32, 32);
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// btnAlpha
			this.btnAlpha.Image = Properties.Resources.Alpha;
			this.btnAlpha.Location = new System.Drawing.Point(108, 4);
			this.btnAlpha.Name = "btnAlpha";
			this.btnAlpha.Size = new System.Drawing.Size(32, 32);
			this.btnAlpha.Click += new System.EventHandler(this.btnAlpha_Click);
			// btnFilter
			this.btnFilter.Image = Properties.Resources.Filter;
			this.btnFilter.Location = new System.Drawing.Point(144, 4);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(32, 32);
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// btnLoanApp
			this.btnLoanApp.Image = Properties.Resources.LoanApp;
			this.btnLoanApp.Location = new System.Drawing.Point(180, 4);
			this.btnLoanApp.Name = "btnLoanApp";
			this.btnLoanApp.Size = new System.Drawing.Size(32, 32);
			this.btnLoanApp.Click += new System.EventHandler(this.btnLoanApp_Click);
			// btnStatus
			this.btnStatus.Image = Properties.Resources.Status;
			this.btnStatus.Location = new System.Drawing.Point(216, 4);
			this.btnStatus.Name = "btnStatus";
			this.btnStatus.Size = new System.Drawing.Size(32, 32);
			this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
			// pictureBox8
			this.pictureBox8.Location = new System.Drawing.Point(252, 4);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(32, 32);
			// lblNone
			this.lblNone.AutoSize = true;
			this.lblNone.Location = new System.Drawing.Point(290, 14);
			this.lblNone.Name = "lblNone";
			this.lblNone.Click += new System.EventHandler(this.lblNone_Click);
			// lblStatus
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(330, 14);
			this.lblStatus.Name = "lblStatus";
			// pnlButtons
			this.pnlButtons.Controls.Add(this.lblStatus);
			this.pnlButtons.Controls.Add(this.lblNone);
			this.pnlButtons.Controls.Add(this.pictureBox8);
			this.pnlButtons.Controls.Add(this.btnStatus);
			this.pnlButtons.Controls.Add(this.btnLoanApp);
			this.pnlButtons.Controls.Add(this.btnFilter);
			this.pnlButtons.Controls.Add(this.btnAlpha);
			this.pnlButtons.Controls.Add(this.btnFind);
			this.pnlButtons.Controls.Add(this.btnRefresh);
			this.pnlButtons.Controls.Add(this.pictureBox1);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(400, 40);
			// ctlFind1
			this.ctlFind1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlFind1.Name = "ctlFind1";
			this.ctlFind1.Visible = false;
			this.ctlFind1.FindChangedEvent += this.ctlFind1_FindChangedEvent;
			// ctlAlphaFilter1
			this.ctlAlphaFilter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlAlphaFilter1.Name = "ctlAlphaFilter1";
			this.ctlAlphaFilter1.Visible = false;
			this.ctlAlphaFilter1.AlphaChangedEvent += this.ctlAlphaFilter1_AlphaChangedEvent;
			// ctlOfficerFilter1
			this.ctlOfficerFilter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlOfficerFilter1.Name = "ctlOfficerFilter1";
			this.ctlOfficerFilter1.Visible = false;
			this.ctlOfficerFilter1.FilterChangedEvent += this.ctlOfficerFilter1_FilterChangedEvent;
			// ctlLoanAppMenu1
			this.ctlLoanAppMenu1.Name = "ctlLoanAppMenu1";
			this.ctlLoanAppMenu1.Visible = false;
			this.ctlLoanAppMenu1.ConfigureClickEvent += this.ctlLoanAppMenu1_ConfigureClickEvent;
			this.ctlLoanAppMenu1.ExportClickEvent += this.ctlLoanAppMenu1_ExportClickEvent;
			this.ctlLoanAppMenu1.ImportClickEvent += this.ctlLoanAppMenu1_ImportClickEvent;
			this.ctlLoanAppMenu1.PrintClickEvent += this.ctlLoanAppMenu1_PrintClickEvent;
			// ctlStatusMenu1
			this.ctlStatusMenu1.Name = "ctlStatusMenu1";
			this.ctlStatusMenu1.Visible = false;
			this.ctlStatusMenu1.ConfigureClickEvent += this.ctlStatusMenu1_ConfigureClickEvent;
			this.ctlStatusMenu1.UpdateClickEvent += this.ctlStatusMenu1_UpdateClickEvent;
			// lblLimit
			this.lblLimit.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblLimit.Name = "lblLimit";
			this.lblLimit.Size = new System.Drawing.Size(400, 20);
			this.lblLimit.Visible = false;
			// lblLoading
			this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Text = "Loading...";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// pnlApps
			this.pnlApps.AutoScroll = true;
			this.pnlApps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlApps.Name = "pnlApps";
			this.pnlApps.Visible = false;
			// fileSystemWatcher1
			this.fileSystemWatcher1.EnableRaisingEvents = false;
			this.fileSystemWatcher1.SynchronizingObject = this;
			this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
			// fileSystemWatcher2
			this.fileSystemWatcher2.EnableRaisingEvents = false;
			this.fileSystemWatcher2.SynchronizingObject = this;
			// LoanApps
			this.Controls.Add(this.pnlApps);
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.lblLimit);
			this.Controls.Add(this.ctlOfficerFilter1);
			this.Controls.Add(this.ctlAlphaFilter1);
			this.Controls.Add(this.ctlFind1);
			this.Controls.Add(this.pnlButtons);
			this.Name = "LoanApps";
			this.Size = new System.Drawing.Size(400, 600);
			this.Load += new System.EventHandler(this.LoanApps_Load);
			this.pnlButtons.ResumeLayout(false);
			this.pnlButtons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher2)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Casts Parent.Parent to frmMain, so it works only once this control sits exactly two
		/// levels below the main form; in the constructor Parent is still null.
		/// </summary>
		internal UserData UserData
		{
			get
			{
				return ((eldefen.XSitesDesktop.UI.frmMain)this.Parent.Parent).UserData;
			}
		}
		internal ProgramInfo ProgramInfo
		{
			get
			{
				return ((eldefen.XSitesDesktop.UI.frmMain)this.Parent.Parent).ProgramInfo;
			}
		}

		#region IPlugin Members

		public bool CanUnload()
		{
			return true;
		}

		/// <summary>
		/// Registers with the shell as the active plugin and shows both menus under this plugin's
		/// category; Deactive hides them again.
		/// </summary>
		public void Activated()
		{
			m_oShell.ActivePlugin(this);
			m_oShell.SetMenuCategory(PLUGIN_NAME);

			m_oShell.ShowMenuItem(ctlLoanAppMenu1);
			m_oShell.ShowMenuItem(ctlStatusMenu1);
		}
		public void CommandLineArgs(string[] args)
		{
		}
		public void Deactive()
		{
			HideMenus();
        
		}
		public List<DynamicMenu> GetMenuItems()
		{
			List<DynamicMenu> arrMenus = new List<DynamicMenu>();

			arrMenus.Add(ctlStatusMenu1);
			arrMenus.Add(ctlLoanAppMenu1);

			return arrMenus;
		
		}
		public bool IsDirty
		{
			get
			{
				return false;
			}
		}
		public IShell Shell
		{
			get
			{
				return m_oShell;
			}
			set
			{
				// Every assignment adds another ShellActionEvent subscription and points the
				// Logger at log.xml under the shell's application path.
				m_oShell = value as IShell;
				m_oShell.ShellActionEvent += new ShellAction(Shell_ShellActionEvent);

				Logger.ApplicationPath = m_oShell.ApplicationPath + @"\log.xml";
			}
		}

		void Shell_ShellActionEvent(ShellEventArgs args)
		{
			switch (args.Name)
			{
				case "ExitApplication":
					{
						// On exit, saves the same data as WriteCompletes, but only once the list
						// has loaded, so an empty list never overwrites stored data.
						if (m_bAppsLoaded)
						{
							if (m_oController.LoanAppsChanged)
							{
								m_oController.SaveLoanApps();
							}
							m_oSettings.DownloadedLoanAppIDs = m_arrDownloadedLoanAppIDs;
						}
						break;
					}
			}
		}
		public bool Unload()
		{
			return true;
		}

		#endregion

		/// <summary>
		/// Compared as shorts against the settings value: 0 Always, 1 IfDownloadFolder, 2 Never.
		/// </summary>
		private enum AddToDownloadList : short { Always, IfDownloadFolder, Never }
		private delegate void DownloadNewStatusDelegate(int nLoanAppID);
		private delegate void NewLoanDataDelegate(clsNewLoanApp LoanApp);

		#region Constructor

		public LoanApps()
		{
			InitializeComponent();
		}

		#endregion Constructor

		#region Event methods

		private void Application_Idle(object sender, EventArgs e)
		{
		}
		private void btnAlpha_Click(object sender, EventArgs e)
		{
			// Toggle: a second click closes the panel; opening it closes the other two through
			// ClearFilters.
			if (m_bAlpha) HideAlpha();
			else
			{
				ClearFilters(btnAlpha);
				ctlAlphaFilter1.Visible = true;
				m_bAlpha = true;
			}
		}
		private void btnFilter_Click(object sender, EventArgs e)
		{
			if (m_bGroup) HideLO();
			else
			{
				ClearFilters(btnFilter);
				ctlOfficerFilter1.Visible = true;
				m_bGroup = true;
			}
		}
		private void btnFind_Click(object sender, EventArgs e)
		{
			if (m_bFind) HideFind();
			else
			{
				ClearFilters(btnFind);
				ctlFind1.Visible = true;
				ctlFind1.Focus();
				m_bFind = true;
			}
		}
		private void btnLoanApp_Click(object sender, EventArgs e)
		{
			ctlLoanAppMenu1.Visible = !ctlLoanAppMenu1.Visible;
		}
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			Reload();
		}
		private void btnStatus_Click(object sender, EventArgs e)
		{
			ctlStatusMenu1.Visible = !ctlStatusMenu1.Visible;
		}
		
		void CheckForExports(object sender, DoWorkEventArgs e)
		{
		}
		
		private void CheckForNewApplications()
		{
			// Runs on a timer thread. An empty or missing download folder makes the scan a no-op
			// until the next tick.
			if (m_oSettings.DownloadFolder != "")
			{
				if (Directory.Exists(m_oSettings.DownloadFolder))
				{
					try
					{
						string[] strFiles;
                        m_strTempFolder = ProgramInfo.DataPath + @"\SavedLoanApps\";
                        
                        if (!Directory.Exists(m_strTempFolder)) 
							Directory.CreateDirectory(m_strTempFolder);

                        // Look for all loan apps in the given folder, including sub-directories 
						strFiles = Directory.GetFiles(m_oSettings.DownloadFolder, "*.hcons", SearchOption.AllDirectories); 

						// Files already in the controller's DownloadedLoanApps are skipped. Files
						// whose ID comes back as 0 are never added, so they are checked again on
						// every scan.
						foreach (string strFile in strFiles)
						{
							// Skip the loan app if it is one that was already downloaded
							if (m_oController.DownloadedLoanApps.Contains(strFile))
								continue;

							int nLoanAppID = CheckAndReplaceCalyxStatus(strFile);
							if (nLoanAppID > 0)
							{
								// Extract the required data from the Loan App file
								XmlDocument xmlDoc = new XmlDocument();
								// A null resolver stops the document from fetching external DTDs
								// or entities while loading.
								xmlDoc.XmlResolver = null;
								xmlDoc.Load(strFile);
								XmlElement xmlLoan = xmlDoc.DocumentElement;
								clsNewLoanApp oNewLoan = clsNewLoanApp.Parse(xmlLoan);

								// Decide what to do with the downloaded loan app file
								switch (m_oSettings.AddToDownloadList)
								{
									// Always and IfDownloadFolder take the same path; only Never
									// differs, recording the ID without reloading or prompting.
									case (short)AddToDownloadList.Always:
										{
											DownloadNewLoan(oNewLoan);
											break;
										}
									case (short)AddToDownloadList.IfDownloadFolder:
										{
											DownloadNewLoan(oNewLoan);
											break;
										}
									case (short)AddToDownloadList.Never:
										{
											m_arrDownloadedLoanAppIDs.Add(oNewLoan.LoanAppID);
											break;
										}
								}

                                // The file is taken in once.
                                m_oController.DownloadedLoanApps.Add(strFile);
                                // Any exception (unreadable XML, non-numeric ID, missing borrower
                                // tags) ends this pass; the caller restarts the timer, so the next
                                // tick retries the remaining files.
                                Logger.LogMessage("Downloaded LoanAppID: " + oNewLoan.LoanAppID.ToString() + "\n" + "LoanApp Path: " + strFile);
							}
						}
					}
					catch (Exception ex)
					{
						Logger.LogException(ex, ApplicationPath);
					}
				}
			}
		}
		
		private void CheckForUpdatedStatus(object sender, DoWorkEventArgs e)
		{
			// Example: last check at 10:02 and now 10:05 gives a limit of 10:00, which is earlier
			// than 10:02, so the method returns without polling.
			if (m_dtLastLoanCheck > DateTime.Now.AddMinutes(-5))
				return;

			m_dtLastLoanCheck = DateTime.Now;

			int nLoanAppID;
			foreach (ctlLoanApp oLoan in pnlApps.Controls)
			{
				nLoanAppID = oLoan.LoanAppID;
				lblLimit.Text = pnlApps.Controls.Count.ToString() + " Downloaded...";
				pnlApps.Refresh();
				// For each row, matches rows by ID and asks the controller for fresh status; the
				// Status setter ignores an empty result, and a failing lookup is only logged.
				foreach (ctlLoanApp oApp in pnlApps.Controls)
				{
					if (nLoanAppID == oApp.LoanAppID)
					{
						//check for status data.
						try { oApp.Status = m_oController.GetStatus(nLoanAppID); }
						catch (Exception ex) { Logger.LogException(ex, ApplicationPath); }
					}
				}
			}
			lblLimit.Visible = false;
		}
		
		private void CheckIncompletes(object sender, DoWorkEventArgs e)
		{
			// Incomplete loans are fetched only when the LoanLeadsUseYN setting is on.
			if (m_oSettings.LoanLeadsUseYN)
			{
				m_oController.DownloadIncompletes();
			}
		}
		
		void CheckCompletes_UpdateCompleted(clsNewLoanApp LoanApp)
		{
			ctlLoanApp ctlNewApp = null;

			// Only a row that is already completed and has the same ID is rebuilt; if none exists,
			// nothing changes.
			foreach (ctlLoanApp ctlApp in pnlApps.Controls)
			{
				if (ctlApp.LoanAppID == LoanApp.LoanAppID && ctlApp.Completed)
				{
					ctlNewApp = ctlApp;
					break;
				}
			}

			if (ctlNewApp != null)
			{
				this.pnlApps.Controls.Remove(ctlNewApp);
				ctlNewApp = null;
				// Takes the last controller record with the matching ID. If none is found, the old
				// row stays removed and no replacement is added.
				foreach (clsLoanApp oLoanApp in m_oController.GetLoanApps())
				{
					if (oLoanApp.LoanAppID == LoanApp.LoanAppID)
						ctlNewApp = new ctlLoanApp(oLoanApp);
				}

				if (ctlNewApp != null)
				{
					// Uses the same width rule as LoadLoanApps and re-attaches the selection
					// handler, which the new row would otherwise lack.
					ctlNewApp.Width = pnlApps.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 3;
					ctlNewApp.SelectedChangedEvent += new ctlLoanApp.SelectedChanged(ctlLoanApp_SelectedChangedEvent);
					pnlApps.Controls.Add(ctlNewApp);
					FilterGridList();
				}
			}
		}
		
		void Controller_LoanAppLoadComplete()
		{
			// Rows are built first, and only then is m_bAppsLoaded set, which enables saving.
			LoadLoanApps();
			pnlApps.Select();
			m_bAppsLoaded = true;
		}
		
		void ctlAlphaFilter1_AlphaChangedEvent(string strLetter)
		{
			m_oController.AlphaFilter = strLetter;
			lblLimit.Visible = false;
			FilterGridList();
		}
		
		void ctlFind1_FindChangedEvent(string szFindText)
		{
			m_oController.FindFilter = szFindText;
			FilterGridList();
		}
		
		void ctlLoanAppMenu1_ConfigureClickEvent()
		{
			// Runs modally, owned by the form three levels up. ReloadEvent rebuilds the controller
			// through UserReload, and ShowUpgradeEvent opens the upgrade form.
			frmSetup oSetup = new frmSetup(m_oController, m_oSettings, this.Shell);
			oSetup.ReloadEvent += new frmSetup.ReloadDelegate(UserReload);
			oSetup.ShowUpgradeEvent += new frmSetup.ShowUpgradeDelegate(ShowUpgrade);
			oSetup.ShowDialog(this.Parent.Parent.Parent);
		}
		
		void ctlLoanAppMenu1_ExportClickEvent()      
		{
			// Selection is read from each row's status panel colour. Every selected row is
			// exported to the same LoanApp.hcons path in m_strTempFolder.
			for (int i = 0; i < pnlApps.Controls.Count; i++)
			{
				if (((ctlLoanApp)pnlApps.Controls[i]).Selected)
				{
					this.m_oController.ExportToCalyx(((ctlLoanApp)pnlApps.Controls[i]).LoanAppID, this.m_strTempFolder + "LoanApp.hcons");
				}
			}
		}
		
		void ctlLoanAppMenu1_ImportClickEvent()
		{
			OpenFileDialog oDialog = new OpenFileDialog();

			oDialog.Filter = "Hcons|*.hcons;*.washcons;*.washotherrcons";
			DialogResult rslt = oDialog.ShowDialog();

			if (rslt == DialogResult.OK)
				ImportFile(oDialog.FileName);
		}
		
		void ctlLoanAppMenu1_PrintClickEvent()
		{
			for (int i = 0; i < pnlApps.Controls.Count; i++)
			{
				if (((ctlLoanApp)pnlApps.Controls[i]).Selected)
				{
					// The same export as the Export menu, with the extra true argument passed to
					// ExportToCalyx.
					m_oController.ExportToCalyx(((ctlLoanApp)pnlApps.Controls[i]).LoanAppID, this.m_strTempFolder + "LoanApp.hcons", true);
				}
			}
		}
		
		void ctlOfficerFilter1_FilterChangedEvent(string strLO, clsController.FilterGroup oGroup)
		{
			m_oController.LOFilter = strLO;
			m_oController.GroupFilter = oGroup;
			lblLimit.Visible = false;
			FilterGridList();
		}
		
		void ctlStatusMenu1_ConfigureClickEvent()
		{
			frmSetup oSetup = new frmSetup(m_oController, m_oSettings, this.Shell);
			oSetup.ReloadEvent += new frmSetup.ReloadDelegate(UserReload);
			// Unlike the loan-app menu's configure, this dialog has no owner and no ShowUpgrade
			// hookup.
			oSetup.ShowDialog();
		}
		
		void ctlStatusMenu1_UpdateClickEvent()
		{
			foreach (ctlLoanApp oLoanApp in pnlApps.Controls)
			{
				m_oController.UpdateStatus(oLoanApp.LoanAppID);
			}
		}
		
		private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
		{
		}
		
		void frmToast_ToastClicked(object sender, EventArgs e)
		{
			// BeginInvoke posts the export dialog to the message queue, so the toast's click
			// handler returns before the modal dialog opens.
			this.BeginInvoke(new NewLoanDataDelegate(this.ShowToastExport), ((frmToast)sender).NewLoanApp);
		}
		
		private void lblNone_Click(object sender, EventArgs e)
		{
			btnAlpha.Image = Properties.Resources.Alpha;
			btnFilter.Image = Properties.Resources.Filter;
			btnLoanApp.Image = Properties.Resources.LoanApp;
			btnStatus.Image = Properties.Resources.Status;
		}
		
		private void LoanApps_Load(object sender, EventArgs e)
		{
			this.SuspendLayout();
			try
			{
				// Needs the control already parented under frmMain, which is why setup happens
				// here and not in the constructor.
				m_oSettings = new clsSettings(((eldefen.XSitesDesktop.UI.frmMain)this.Parent.Parent).XSDSettings);
				m_arrDownloadedLoanAppIDs = m_oSettings.DownloadedLoanAppIDs;

				m_oController = new clsController(this.UserData, m_oSettings);
				m_oController.LoanAppLoadComplete += new clsController.LoanAppLoadCompleteDelegate(Controller_LoanAppLoadComplete);

				// All four loan-app menu actions depend on the controller reporting
				// SupportsXSites.
				ctlLoanAppMenu1.ExportEnabled = m_oController.SupportsXSites;
				ctlLoanAppMenu1.FormattingEnabled = m_oController.SupportsXSites;
				ctlLoanAppMenu1.ImportEnabled = m_oController.SupportsXSites;
				ctlLoanAppMenu1.PrintEnabled = m_oController.SupportsXSites;

				// Loan apps themselves are loaded only when the controller raises
				// LoanAppLoadComplete, not here. An exception anywhere above is logged and leaves
				// the timers unstarted.
				m_strTempFolder = ApplicationPath + @"TempLoanApps\";
				if (!Directory.Exists(m_strTempFolder))
					Directory.CreateDirectory(m_strTempFolder);

				ctlOfficerFilter1.SetLoanOfficers(m_oController.LOs);

				this.InitCheckNewAppsTimer();
				this.InitCompletesTimer();
			}
			catch (Exception ex)
			{
				Logger.LogException(ex, ApplicationPath);
			}
			this.ResumeLayout(false);
		}

		#endregion Event methods

		#region Private methods

		private void AddCompleted(int nLoanAppID)
		{
			// Keeps the ID list free of duplicates.
			if (!m_arrDownloadedLoanAppIDs.Contains(nLoanAppID))
				m_arrDownloadedLoanAppIDs.Add(nLoanAppID);
		}
		private void AutoExportLoan(int nLoanAppID)
		{
			// Guid format "N" gives 32 hex digits without hyphens, so each export gets a distinct
			// file name in the auto-export folder.
			ExportLoanToFolder(nLoanAppID, m_oSettings.AutoExportFolder + "\\" + Guid.NewGuid().ToString("N") + ".hcons");
		}
		private int CheckAndReplaceCalyxStatus(string strCalyxFile)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			// A status that is blank after trimming yields 0, which the scan treats as not ready.
			string strStatus = clsController.GetStatus(strCalyxFile);

			if (strStatus.ToLower().Trim() != "")
			{
				// load the loan app into the XML Document
				xmlDoc.Load(strCalyxFile);

				// Reads the first LoanApplicationID anywhere in the file. A file without that tag
				// returns 0, and non-numeric text throws to the caller's catch.
				XmlNodeList xmlIDs = xmlDoc.GetElementsByTagName("LoanApplicationID");
				if (xmlIDs.Count > 0)
					return Convert.ToInt32(xmlIDs[0].InnerText);
			}
			return 0;
		}
		/// <summary>
		/// Closes every filter panel except the one whose button is passed, so passing null closes
		/// all three; it also always hides lblLimit.
		/// </summary>
		private void ClearFilters(object sender)
		{
			if (sender != btnAlpha)
			{
				ctlAlphaFilter1.Visible = false;
				m_bAlpha = false;
			}
			if (sender != btnFilter)
			{
				ctlOfficerFilter1.Visible = false;
				m_bGroup = false;
			}
			if (sender != btnFind)
			{
				ctlFind1.Visible = false;
				m_bFind = false;
			}
			lblLimit.Visible = false;
		}
		private void DownloadNewLoan(clsNewLoanApp oLoanApp)
		{
			// Runs on the timer thread, so all UI work below is posted with BeginInvoke.
			m_dtLastLoanCheck = DateTime.Now;

			// mark this loan app as downloaded
			AddCompleted(oLoanApp.LoanAppID);
			// With no download folder set, the ID is recorded but no reload or prompt happens.
			if (m_oSettings.DownloadFolder != "")
			{
				// show the loan in XSitesDesktop
				if (pnlApps.InvokeRequired)
					pnlApps.BeginInvoke(new MethodInvoker(this.Reload));
				else
					Reload();
				// show the form that asks if they want to export the loan app to their loan origination system
				if (this.Visible == true)
					this.BeginInvoke(new NewLoanDataDelegate(this.ShowToastExport), oLoanApp);
				else
					// Made and shown on the UI thread, as the export prompt is.
					this.BeginInvoke(new MethodInvoker(delegate
					{
						// Placed at the bottom-right of the primary screen's working area with a
						// 10-pixel margin: a 1920-wide area and a 300-wide toast give Left = 1610.
						frmToast frmToast = new frmToast(oLoanApp);
						// set the position of the new toaster
						frmToast.Left = Screen.PrimaryScreen.WorkingArea.Right - frmToast.Width - 10;
						frmToast.Top = Screen.PrimaryScreen.WorkingArea.Bottom - frmToast.Height - 10;
						frmToast.ToastClicked += new eldefen.XSitesDesktop.Common.frmToastBase.ToastClickedDelegate(frmToast_ToastClicked);
						// ShowToast puts it on the toasts' shared stack, which the toast's Load reads.
						frmToast.Owner = (Form)this.Parent.Parent;
						frmToast.ShowToast();
					}));
			}
		}
		private void ExportLoanToFolder(int nLoanAppID, string strFileName)
		{
			// This method would be used if auto-export were implemented
			// After export of the file, the loan would be marked as downloaded
			if (m_oController.ExportToCalyx(nLoanAppID, strFileName))
				m_arrDownloadedLoanAppIDs.Add(nLoanAppID);
		}
		private void HideAlpha()
		{
			ctlAlphaFilter1.Visible = false;
			m_bAlpha = false;
		}
		private void HideFind()
		{
			ctlFind1.Visible = false;
			m_bFind = false;
		}
		private void HideLO()
		{
			ctlOfficerFilter1.Visible = false;
			m_bGroup = false;
		}
		private void HideMenus()
		{
			ctlLoanAppMenu1.Visible = false;
			ctlStatusMenu1.Visible = false;
		}
		/// <summary>
		/// Imports the loan of the Point file and records the import of its loan number (the
		/// LoanApplicationID). A non-numeric ID returns without recording the import.
		/// </summary>
		private void ImportFile(string strFile)
		{
			eldefen.Common.Database.clsDatabase oDB = new eldefen.Common.Database.clsDatabase(ApplicationPath + @"Data\eldefen.XSitesDesktop.Database.Data.CurrentUser.xml", "DATABASE_PASSWORD_PLACEHOLDER");

			// The controller imports the file first; it is then opened again only to read the loan
			// number for the import record.
			m_oController.ImportLoan(strFile);
			PointFile pfCalyx;
			using (FileStream oStream = File.OpenRead(strFile))
				pfCalyx = new PointFile(oStream, null, clsController.PointFieldMap);
			string strLoanApp = pfCalyx.GetValueByID((int)PointFile.LoanMap.LOANNUMBER);
			int nLoanApp;
			// A loan number that is not an integer skips the import record, though the controller
			// import has already happened.
			if (!int.TryParse(strLoanApp, out nLoanApp))
				return;
			oDB.Update("LoanApplicationImports", "LoanApplicationID = " + nLoanApp.ToString() + ", Source = 'XSitesDesktop'");
		}
		private void InitCheckNewAppsTimer()
		{
			// AutoReset is false, so each tick fires once and the handler restarts it after the
			// scan. Scans never overlap, and there is about one second between them.
			m_tmrCheckNewApps = new System.Timers.Timer();
			m_tmrCheckNewApps.Elapsed += new System.Timers.ElapsedEventHandler(m_tmrCheckNewApps_Elapsed);
			m_tmrCheckNewApps.Interval = 1000;
			m_tmrCheckNewApps.Enabled = true;
			m_tmrCheckNewApps.AutoReset = false;
		}
		private void InitCompletesTimer()
		{
			m_tmrWriteCompletes = new System.Timers.Timer();
			m_tmrWriteCompletes.Elapsed += new System.Timers.ElapsedEventHandler(m_tmrWriteCompletes_Elapsed);
			// AutoReset keeps its default of true, so this timer repeats every 300000 ms (five
			// minutes).
			m_tmrWriteCompletes.Interval = 300000;       // every 5 minutes
			m_tmrWriteCompletes.Enabled = true;
		}
		private void LoadLoanApps()
		{
			System.Diagnostics.Stopwatch oWatch = new System.Diagnostics.Stopwatch();
			try
			{
				// get the list of loans from the controller
				clsLoanApp[] arrLoanApps = m_oController.GetLoanApps();
				// Reports the row count; the stopwatch starts after this and times the rest of the
				// load.
				DebugClock.Report("Loaded LoanApps: " + arrLoanApps.Length.ToString());

				oWatch.Start();
				// add LoanApps to the grid
				foreach (clsLoanApp oLoanApp in arrLoanApps)
				{
					ctlLoanApp ctlApp = new ctlLoanApp(oLoanApp);
					ctlApp.Dock = DockStyle.Top;
					// Example: a 400-pixel client area with a 17-pixel vertical scroll bar gives
					// 400 - 17 - 3 = 380-pixel rows.
					ctlApp.Width = pnlApps.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 3;
					ctlApp.SelectedChangedEvent += new ctlLoanApp.SelectedChanged(this.ctlLoanApp_SelectedChangedEvent);
					pnlApps.Controls.Add(ctlApp);
				}

				// hide the "Loading" message and show the Controls
				lblLoading.Visible = false;
				pnlApps.Visible = true;
				pnlApps.SuspendLayout();
				// set the toolbar to the last test state
				m_bAlpha = m_oSettings.Alpha;
				m_bFind = m_oSettings.Find;
				m_bGroup = m_oSettings.LO;
				HideAlpha();
				HideFind();
				HideLO();
				if (m_oSettings.Alpha)
					btnAlpha_Click(null, null);
				if (m_oSettings.Find)
					btnFind_Click(null, null);
				if (m_oSettings.LO)
					btnFilter_Click(null, null);
				pnlApps.ResumeLayout();
				StartIncompletesCheck();

				UserData userData = this.UserData;
				// The upgrade prompt opens only when the folder above ApplicationPath's creation
				// time, then ApplicationPath's last access time, then Common.dll's last write time
				// are all earlier than LastUpdateAvailable. Each later check runs only if the
				// previous one was still earlier.
				if (userData.LastUpdateAvailable.Length != 0)
				{
					DateTime userDate = System.Convert.ToDateTime(userData.LastUpdateAvailable);

					DateTime fileDate;

					// Falls back to ApplicationPath's own creation time when its parent folder
					// does not exist.
					DirectoryInfo oDir = new DirectoryInfo(this.ApplicationPath + @"\..");

					if (oDir.Exists)
						fileDate = System.IO.Directory.GetCreationTime(this.ApplicationPath + @"\..");
					else
						fileDate = System.IO.Directory.GetCreationTime(this.ApplicationPath);

					if (fileDate.CompareTo(userDate) < 0)
						fileDate = System.IO.Directory.GetLastAccessTime(this.ApplicationPath);

					if (fileDate.CompareTo(userDate) < 0)
					{
						System.IO.FileInfo oFile = new System.IO.FileInfo(this.ApplicationPath + @"\Common.dll");
						fileDate = oFile.LastWriteTime;
					}

					if (fileDate.CompareTo(userDate) < 0)
						ShowUpgrade(frmUpgrade.Source.DesktopStartup);
				}
			}
			catch (Exception ex)
			{
				// log the exception
				Logger.LogException(ex, ApplicationPath);
			}
			finally
			{
				oWatch.Stop();
				DebugClock.Report("LoadLoanApps: " + oWatch.ElapsedMilliseconds.ToString());
			}
		}
		private void m_tmrCheckNewApps_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{ 
			CheckForNewApplications();
			// Restarted only after the scan finishes, keeping the polling loop alive as a one-shot
			// chain.
			m_tmrCheckNewApps.Start();
		}
		private void m_tmrWriteCompletes_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			WriteCompletes();
		}
		private void Reload()
		{
			// The result is fixed to Yes, so the body always runs.
			DialogResult rslt = DialogResult.Yes;
			ctlLoanApp[] arrLoanApps = new ctlLoanApp[pnlApps.Controls.Count];
			if (rslt == DialogResult.Yes)
			{
				// This resets all three filter flags to false before they are copied into
				// settings, so the LoadLoanApps that follows opens none of the filter panels.
				ClearFilters(null);
				// Rows are copied out before Clear so their selection handlers can still be
				// detached afterwards.
				pnlApps.Controls.CopyTo(arrLoanApps, 0);
				pnlApps.Controls.Clear();
				HideMenus();

				foreach (ctlLoanApp oLoanApp in arrLoanApps)
					oLoanApp.SelectedChangedEvent -= ctlLoanApp_SelectedChangedEvent;

				// Hide all menus
				ctlLoanAppMenu1.Visible = false;
				ctlStatusMenu1.Visible = false;

				m_oSettings.Alpha = m_bAlpha;
				m_oSettings.Find = m_bFind;
				m_oSettings.LO = m_bGroup;

				LoadLoanApps();
			}
		}
		private void ShowToastExport(clsNewLoanApp oNewLoan)
		{
			// The originator flag is true when the borrower name equals the user's full name; the
			// auto-export flag is true when an auto-export folder is configured.
			frmToastExport frmToastExport = new frmToastExport(oNewLoan, oNewLoan.Borrower == UserData.FullName, m_oSettings.AutoExportFolder != "", m_oController, this.m_strTempFolder);
			DialogResult rslt = frmToastExport.ShowDialog(); 
		}

		private void ShowUpgrade(frmUpgrade.Source src)
		{
			// Both steps are posted in order on the UI thread: disable first, then show the form
			// and re-enable.
			this.BeginInvoke(new MethodInvoker(delegate()
			{
				this.Enabled = false;
			}));

			// Casts the shell to frmMain. An existing "Upgrade" child form returned by
			// CloseChildForm is reused; otherwise a new one is built for this source.
			frmUpgrade frmUpgrade = (frmUpgrade)((eldefen.XSitesDesktop.UI.frmMain)this.m_oShell).CloseChildForm("Upgrade");

			if (frmUpgrade == null)
				frmUpgrade = new frmUpgrade(src, ApplicationPath);

			this.BeginInvoke(new MethodInvoker(delegate()
			{
				frmUpgrade.ShowShell(this.m_oShell);
				this.Enabled = true;
			}));

		}
		private void UserReload()
		{
			ClearFilters(null);
			pnlApps.Controls.Clear();
			HideMenus();
			lblLoading.Visible = true;
			pnlApps.Visible = false;

			// Hide all menus
			ctlLoanAppMenu1.Visible = false;
			ctlStatusMenu1.Visible = false;

			// Replaces the controller with a fresh one built from the current settings, and hooks
			// its load event like Load does, then rebuilds the rows directly.
			m_oController = new clsController(this.UserData, m_oSettings);
			m_oController.LoanAppLoadComplete += new clsController.LoanAppLoadCompleteDelegate(Controller_LoanAppLoadComplete);
			LoadLoanApps();
		}
		/// <summary>
		/// The timer's save (every five minutes), as on exit: the completed loan applications when
		/// they changed, and the downloaded IDs, once the list has loaded.
		/// </summary>
		private void WriteCompletes()
		{
			if (!m_bAppsLoaded)
				return;
			if (m_oController.LoanAppsChanged)
				m_oController.SaveLoanApps();
			m_oSettings.DownloadedLoanAppIDs = m_arrDownloadedLoanAppIDs;
		}
		#endregion Private methods
	}
}
