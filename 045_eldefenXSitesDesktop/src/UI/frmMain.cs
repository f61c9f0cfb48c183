using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.Common.Library;
using eldefen.Common.MenuControl;
using eldefen.Common.PluginLib;
using eldefen.Common.ProductMessages;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.Library;

namespace eldefen.XSitesDesktop.UI
{
	/// <summary>
	/// The desktop shell the XSites plug-ins run in (IShell): the menu control with the plug-ins'
	/// menus, the tab strip with a tab per plug-in listed in XSDPlugins.xml, and the panel the
	/// active plug-in's control sits in (plug-ins reach this window as Parent.Parent).
	/// </summary>
	public class frmMain : Form, IShell
	{
		public const string PLUGIN_XML_FILE = "XSDPlugins.xml";

		private readonly XSDSettings m_oSettings;
		private readonly UserData m_oUserData;
		private readonly PluginController m_oPluginController;
		private readonly ShellMenuController m_oShellMenuController;
		private Messages m_oMessages;

		internal MenuControl2 menuControl;
		internal XSDTabStrip tabStrip;
		internal Panel pnlPlugin;
		internal StatusStrip statusStrip;
		internal ToolStripStatusLabel lblStatus;
		internal ToolStripProgressBar pbAction;

		public event ShellAction ShellActionEvent;

		public frmMain(XSDSettings oSettings, UserData oUserData)
			: this(oSettings, oUserData, Library.Paths.Application.Program)
		{
		}

		/// <summary>
		/// strProgramDir: the folder holding the plug-ins and their list (the program's folder).
		/// </summary>
		public frmMain(XSDSettings oSettings, UserData oUserData, string strProgramDir)
		{
			m_oSettings = oSettings;
			m_oUserData = oUserData;

			menuControl = new MenuControl2();
			menuControl.Dock = DockStyle.Top;
			tabStrip = new XSDTabStrip();
			tabStrip.Dock = DockStyle.Top;
			pnlPlugin = new Panel();
			pnlPlugin.Dock = DockStyle.Fill;
			statusStrip = new StatusStrip();
			lblStatus = new ToolStripStatusLabel();
			pbAction = new ToolStripProgressBar();
			statusStrip.Items.Add(lblStatus);
			statusStrip.Items.Add(pbAction);

			Controls.Add(pnlPlugin);
			Controls.Add(tabStrip);
			Controls.Add(menuControl);
			Controls.Add(statusStrip);
			Text = "XSites Desktop";
			ClientSize = new Size(960, 640);
			StartPosition = FormStartPosition.CenterScreen;

			m_oShellMenuController = new ShellMenuController(menuControl);
			foreach (DynamicMenu oMenu in GetStaticMenus())
				menuControl.AddMenu(oMenu.MenuItem);

			m_oPluginController = new PluginController(this);
			m_oPluginController.ProgramDir = strProgramDir;
			m_oPluginController.PluginDefinitionDir = strProgramDir;
			m_oPluginController.PluginXmlFileName = Path.DirectorySeparatorChar + PLUGIN_XML_FILE;
			m_oPluginController.LoadPlugins();

			foreach (DynamicPlugin oPlugin in m_oPluginController.GetDynamicPluginList())
				tabStrip.Tabs.Add(new TabItem(oPlugin.ToolName) { Name = oPlugin.ToolName });
			tabStrip.SelectedTabChanged += new EventHandler(tabStrip_SelectedTabChanged);
			if (tabStrip.Tabs.Count > 0)
				tabStrip.SelectedTab = tabStrip.Tabs[0];
		}

		internal PluginController PluginController { get { return m_oPluginController; } }

		/// <summary>
		/// Activates the tab's plug-in: its control fills the plug-in panel, its menus go on the
		/// menu control.
		/// </summary>
		private void tabStrip_SelectedTabChanged(object sender, EventArgs e)
		{
			if (tabStrip.SelectedTab == null)
				return;
			IPlugin oPlugin = m_oPluginController.ActivatePlugin(tabStrip.SelectedTab.Text, ShowPluginMenus, null);
			Control oControl = oPlugin as Control;
			if (oControl != null && oControl.Parent != pnlPlugin)
			{
				oControl.Dock = DockStyle.Fill;
				pnlPlugin.Controls.Add(oControl);
			}
			// The other tabs' plug-ins stay in the panel, hidden: they go on working (Loan Apps scans
			// its download folder) and reach this window as Parent.Parent.
			foreach (Control oPluginControl in pnlPlugin.Controls)
				oPluginControl.Visible = oPluginControl == oControl;
			tabStrip.Text = tabStrip.SelectedTab.Text;
			tabStrip.Invalidate();
		}

		private readonly List<ButtonItem> m_lstPluginMenus = new List<ButtonItem>();

		/// <summary>
		/// Called when another plug-in becomes active (menu: the plug-in's tool menu): the menus of
		/// the plug-in before it leave the menu control, the active plug-in's own menus
		/// (GetMenuItems) come on it.
		/// </summary>
		private void ShowPluginMenus(DynamicMenu menu)
		{
			foreach (ButtonItem oItem in m_lstPluginMenus)
				m_oShellMenuController.RemoveMenuItem(oItem);
			m_lstPluginMenus.Clear();
			foreach (DynamicPlugin oPlugin in m_oPluginController.GetDynamicPluginList())
				if (oPlugin.ToolName == menu.Path && oPlugin.LoadedControl != null && oPlugin.LoadedControl.GetMenuItems() != null)
					foreach (DynamicMenu oMenu in oPlugin.LoadedControl.GetMenuItems())
					{
						m_oShellMenuController.AddMenuItem(oMenu.MenuItem);
						m_lstPluginMenus.Add(oMenu.MenuItem);
					}
			menuControl.AcrossMenu.Invalidate();
		}

		/// <summary>
		/// Polls product messages for this user (PassProdFamilyID/PassProductID of the XSites
		/// desktop) and shows each one.
		/// </summary>
		public void StartProductMessages()
		{
			m_oMessages = new Messages((int)XSDPassportProducts.XSitesDesktop, (int)XSDPassportProducts.XSitesDesktop, m_oUserData.PassportID);
			m_oMessages.ShowMessage += new ShowMessageEventHandler(Messages_ShowMessage);
			m_oMessages.Start();
		}

		private void Messages_ShowMessage(object sender, ShowMessageEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new ShowMessageEventHandler(Messages_ShowMessage), sender, e);
				return;
			}
			e.Handled = XSDMessages.Show(e.Message, this);
		}

		/// <summary>
		/// Closes (hides) the open child form titled strName and hands it back for reuse (null
		/// when none is open).
		/// </summary>
		public Form CloseChildForm(string strName)
		{
			foreach (Form oForm in OwnedForms)
				if (oForm.Text == strName)
				{
					oForm.Hide();
					return oForm;
				}
			return null;
		}

		public UserData UserData { get { return m_oUserData; } }
		object IShell.UserData { get { return m_oUserData; } }
		public XSDSettings XSDSettings { get { return m_oSettings; } }
		public ProgramInfo ProgramInfo { get { return new ProgramInfo(Library.Paths.User.XSD); } }

		public Hashtable Data { get; set; } = new Hashtable();
		public Hashtable Settings { get; set; } = new Hashtable();
		public ShellMenuControllerBase ShellMenuController { get { return m_oShellMenuController; } }

		private List<DynamicMenu> m_oStaticMenus;

		/// <summary>
		/// The shell's own menus: Contacts (Outlook sync) and Help (the upgrade of the account's
		/// service level).
		/// </summary>
		public List<DynamicMenu> GetStaticMenus()
		{
			if (m_oStaticMenus == null)
			{
				m_oStaticMenus = new List<DynamicMenu>();
				ButtonItem oContacts = new ButtonItem("menuContacts", "Contacts");
				ButtonItem oSync = new ButtonItem("menuSyncContacts", "Sync Outlook Contacts");
				oSync.Click += delegate { SyncContacts(); };
				oContacts.SubItems.Add(oSync);
				m_oStaticMenus.Add(new DynamicMenu("Contacts", oContacts));
				ButtonItem oHelp = new ButtonItem("menuHelp", "Help");
				ButtonItem oUpgrade = new ButtonItem("menuUpgrade", "Upgrade");
				oUpgrade.Click += delegate
				{
					// Modal, so its Cancel (a DialogResult) closes it.
					using (frmUpgrade oForm = new frmUpgrade(frmUpgrade.Source.NativeProductMenu, m_oUserData))
						oForm.ShowDialog(this);
				};
				oHelp.SubItems.Add(oUpgrade);
				m_oStaticMenus.Add(new DynamicMenu("Help", oHelp));
			}
			return m_oStaticMenus;
		}

		public Dictionary<string, DynamicMenu> GetStaticMenusDict()
		{
			Dictionary<string, DynamicMenu> oDict = new Dictionary<string, DynamicMenu>();
			foreach (DynamicMenu oMenu in GetStaticMenus())
				oDict[oMenu.Path] = oMenu;
			return oDict;
		}

		/// <summary>
		/// Copies the Outlook contacts to the XSite account; progress and the result show in the
		/// status bar.
		/// </summary>
		internal clsContacts SyncContacts()
		{
			clsContacts oContacts = new clsContacts(m_oUserData, m_oSettings);
			oContacts.ContactSyncStart += delegate(int nCount) { BeginInvoke(new MethodInvoker(delegate { UpdateStatus("Uploading " + nCount + " contacts"); })); };
			oContacts.ContactSyncProgress += delegate(string strName, int nNum, int nTotal) { BeginInvoke(new MethodInvoker(delegate { UpdateActionProgress(nNum * 100 / nTotal); })); };
			oContacts.ContactSyncError += delegate(Exception ex) { BeginInvoke(new MethodInvoker(delegate { UpdateStatus("Contact sync: " + ex.Message); })); };
			oContacts.ContactSyncFinished += delegate(Dictionary<string, string> errors) { BeginInvoke(new MethodInvoker(delegate { UpdateStatus("Contacts synchronized, " + errors.Count + " errors"); })); };
			oContacts.SyncContacts();
			return oContacts;
		}

		public int GetPluginWidthAt(int nResolution)
		{
			return pnlPlugin.Width;
		}

		public void RaiseShellEvent(ShellEventArgs args)
		{
			if (ShellActionEvent != null)
				ShellActionEvent(args);
			// A plug-in asks for the options dialog on its page (Data1: the page, "Chat").
			if (args.Name == "ShowOptionTabPage")
				ShowOptions(Convert.ToString(args.Data1));
		}

		/// <summary>The options dialog, on the page named (the Chat page: ctlSettingsOptionsPage); OK keeps what is chosen.</summary>
		private void ShowOptions(string strPage)
		{
			using (Form frm = new Form { Text = "Options", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(420, 160) })
			{
				System.Windows.Forms.TabControl oTabs = new System.Windows.Forms.TabControl { Location = new Point(8, 8), Size = new Size(404, 110) };
				ctlSettingsOptionsPage ctlChat = new ctlSettingsOptionsPage(m_oSettings) { Dock = DockStyle.Fill };
				TabPage oChat = new TabPage("Chat") { Name = "Chat" };
				oChat.Controls.Add(ctlChat);
				oTabs.TabPages.Add(oChat);
				oTabs.SelectedTab = oTabs.TabPages[strPage] ?? oChat;
				Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(256, 126) };
				Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(337, 126) };
				frm.Controls.AddRange(new Control[] { oTabs, btnOK, btnCancel });
				frm.AcceptButton = btnOK;
				frm.CancelButton = btnCancel;
				if (frm.ShowDialog(this) == DialogResult.OK)
					ctlChat.Save();
			}
		}

		public string ApplicationPath { get { return m_oPluginController.ProgramDir; } }
		Form IShell.ParentForm { get { return this; } }

		private ApplicationSettings m_oAppSettings;

		/// <summary>
		/// The desktop's application settings (the eldefen server name comes from the common
		/// settings' HOST), read once.
		/// </summary>
		public ApplicationSettings GetSettings()
		{
			if (m_oAppSettings == null)
				m_oAppSettings = new ApplicationSettings(ProductInfo.Applications.XSitesDesktop);
			return m_oAppSettings;
		}

		public string GetStoragePath()
		{
			return Library.Paths.User.XSD;
		}

		public void UpdateStatus(string strStatus) { lblStatus.Text = strStatus; }
		public void UpdateStatusBarText(string strText) { lblStatus.Text = strText; }
		public void UpdateActionProgress(int nPercent) { pbAction.Value = Math.Max(0, Math.Min(100, nPercent)); }

		public void ActivePlugin(IPlugin plugin)
		{
			foreach (DynamicPlugin oPlugin in m_oPluginController.GetDynamicPluginList())
				if (oPlugin.LoadedControl == plugin)
					foreach (TabItem oTab in tabStrip.Tabs)
						if (oTab.Text == oPlugin.ToolName)
							tabStrip.SelectedTab = oTab;
		}

		public void SetMenuCategory(string strCategory) { }

		public void ShowMenuItem(DynamicMenu menu)
		{
			m_oShellMenuController.AddMenuItem(menu.MenuItem);
		}

		public void CloseSelectedTabPage()
		{
			// Plug-ins call this from their worker threads too (Chat's login thread).
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(CloseSelectedTabPage));
				return;
			}
			if (tabStrip.SelectedTab != null)
			{
				tabStrip.Tabs.Remove(tabStrip.SelectedTab);
				foreach (Control oPluginControl in pnlPlugin.Controls)
					if (oPluginControl.Visible)
					{
						pnlPlugin.Controls.Remove(oPluginControl);
						break;
					}
				tabStrip.SelectedTab = tabStrip.Tabs.Count > 0 ? tabStrip.Tabs[0] : null;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The plug-ins save their state on this event (LoanApps: its loan list and settings).
			RaiseShellEvent(new ShellEventArgs("ExitApplication"));
			if (m_oMessages != null)
				m_oMessages.Stop();
			m_oPluginController.Dispose();
			base.OnFormClosed(e);
		}
	}
}
