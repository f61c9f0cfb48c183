/*
 * Save dialog that collects a report description and, when the sync manager is connected to a
 * server, a destination folder. Without a connection the folder panel is hidden. Choosing a folder
 * fills the description with the folder's path relative to the private work-files root. OK is
 * enabled only while the description passes MobileSyncManager.IsValidFilename. Pressing OK records
 * the selected folder's path and type for the caller to read back.
 */
using System;
using System.Drawing;


using System.ComponentModel;
using System.Windows.Forms;

using eldefen.Appraisal.BusinessUI;
using eldefen.Appraisal.MobileSync;
using eldefen.WinTOTAL.Controls;
using eldefen.Common.Library;
using eldefen.Common.Controls;

namespace eldefen.WinTOTAL.Library
{
	/// <summary>
	/// Save Report Dialog
	/// </summary>
	public partial class frmSaveReport : EldefenForm
	{
        private SettingsManager m_oSettingsManager;
        private string m_strSelectedFolderPath;
        private FMFolderType m_eSelectedFolderType;
        private bool m_bLoaded = false;
        private string m_strInitialFolderPath;

        #region Remove Unused Route

        public string HeaderText
        {
            get { return this.lblHeading.Text; }
            set { this.lblHeading.Text = value; }
        }

        public string ReportDescription
        {
            get { return this.txtReportDescription.Text; }
            set { this.txtReportDescription.Text = value; }
        }

        public bool ShowPrivateFolders
        {
            get { return this.folderTree1.ShowPrivateFolders; }
            set { this.folderTree1.ShowPrivateFolders = value; }
        }

        public bool ShowPublicFolders
        {
            get { return this.folderTree1.ShowPublicFolders; }
            set { this.folderTree1.ShowPublicFolders = value; }
        }

        public bool ShowRemovableDrives
        {
            get { return this.folderTree1.ShowRemovableDrives; }
            set { this.folderTree1.ShowRemovableDrives = value; }
        }

        public bool ShowDeletedItems
        {
            get { return this.folderTree1.ShowDeletedItems; }
            set { this.folderTree1.ShowDeletedItems = value; }
        }

        /// <summary>
        /// The getter returns the folder captured by OK or the last value set. Any value other than
        /// "" is also selected in the tree, and that includes null.
        /// </summary>
        public string SelectedFolderPath
        {
            get { return this.m_strSelectedFolderPath; }
            set
            {
                this.m_strSelectedFolderPath = value;
                if (this.m_strSelectedFolderPath != "")
                    this.folderTree1.SelectFolder(this.m_strSelectedFolderPath);
            }
        }

        public string InitialFolderPath
        {
            get { return this.m_strInitialFolderPath; }
            set { this.m_strInitialFolderPath = value; }
        }

        public string Button1Text
        {
            get { return this.btnOK.Text; }
            set { this.btnOK.Text = value; }
        }

        public string Button2Text
        {
            get { return this.btnCancel.Text; }
            set { this.btnCancel.Text = value; }
        }

        public FMFolderType SelectedFolderType { get { return this.m_eSelectedFolderType; } }
        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel pnlSelectFolders;
        private Panel pnlHeader;
        private Label lblHeading;
        private Label label10;
        private ListBox listBox1;
        private GlassButton btnCancel;
        private GlassButton btnOK;
        private Panel pnlFolders;
        private Label label5;
        private FolderTree folderTree1;
        private Panel pnlDescription;
        private TextBox txtReportDescription;
        private Label label1;

        #endregion
        public frmSaveReport(SettingsManager oSettingsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.m_oSettingsManager = oSettingsManager;
        }
        #region Window Events & Support Methods
        /// <summary>
        /// Each null or disconnected case hides the folder panel. Only the connected branch roots
        /// the tree at the private work-files folder, shows private and public folders, and selects
        /// the current public documents folder.
        /// </summary>
        private void frmSaveReport_Load(object sender, System.EventArgs e)
        {
            this.SetupHeaderLayout();

            if (this.m_oSettingsManager == null || this.m_oSettingsManager.MobileSyncManager == null || this.m_oSettingsManager.MobileSyncManager.IsConnectedToServer == false)
                this.pnlFolders.Visible = false;
            else
            {
                this.SetupHeaderLayout();
                this.folderTree1.RootFolderPath = this.m_oSettingsManager.CommonSettings.PrivateWorkFilesDir;
                this.folderTree1.FolderTypesToShow = FMFolderType.Private | FMFolderType.Public;
                this.folderTree1.SelectFolder(this.m_oSettingsManager.UserSettings.CurrPubDocsDir);

                this.pnlFolders.Visible = true;
                m_bLoaded = true;
            }
        }

        /// <summary>
        /// Measures the heading in Segoe UI 14.25, wrapped at the label's current width, and sizes
        /// the label and header panel to fit. A measured 180.3 × 25.6 gives a label width of 181 +
        /// 10 = 191 and a panel height of floor(26 + 10) = 36.
        /// </summary>
        private void SetupHeaderLayout()
        {
            this.HeaderText = this.lblHeading.Text;
            Graphics g = this.CreateGraphics();
            const float REQUIRED_PERCENT_BUTTONS_ARE_SHOWN = .55f;

            float fMinimumHeaderWidth = this.pnlHeader.Width * REQUIRED_PERCENT_BUTTONS_ARE_SHOWN;

            float fWidth = (float)lblHeading.Width;
            SizeF szTextSize = g.MeasureString(this.lblHeading.Text, new System.Drawing.Font("Segoe UI", 14.25f), (int)Math.Ceiling(fWidth));
            float fHeight = (float)Math.Ceiling(szTextSize.Height);
            float fTextWidth = (float)Math.Ceiling(szTextSize.Width) + 10f;
            this.lblHeading.Width = (int)Math.Ceiling(fTextWidth);
            this.pnlHeader.Height = (int)Math.Floor(fHeight + 10f);
			g.Dispose();
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Reads the tree even when the folder panel is hidden, so a selected folder must exist or
        /// this throws.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.m_strSelectedFolderPath = folderTree1.SelectedFolder.FolderPath;
            this.m_eSelectedFolderType = folderTree1.SelectedFolder.FolderType;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Selected Folder
        private void folderTree1_AfterFolderSelected(object sender, FolderTreeEventsArgs e)
        {
        	// Cuts off as many leading characters as the root path has. A 10-character root and an
        	// 18-character selected path leave the last 8 characters, starting with the separator.
        	// A path shorter than the root throws.
        	this.txtReportDescription.Text = folderTree1.SelectedFolder.FolderPath.Remove(0,this.m_oSettingsManager.CommonSettings.PrivateWorkFilesDir.Length);
		}
        #endregion

        private void txtReportDescription_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit, including the text set by selecting a folder, so OK always
            // reflects the current description.
            this.btnOK.Enabled = MobileSyncManager.IsValidFilename(this.txtReportDescription.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Win Form Designer
        #endregion
    }
}
