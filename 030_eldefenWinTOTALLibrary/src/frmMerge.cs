using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using DevComponents.DotNetBar;

using eldefen.Common.Controls;
using eldefen.Common.Library;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.MobileSync;

namespace eldefen.WinTOTAL.Library
	{
	/// <summary>
	/// Dialog that picks another saved report as a merge source and chooses which of its forms,
	/// data, maps, sketch and photos to bring in.
	/// </summary>
	public class frmMerge : EldefenForm
		{
		#region Class Members

		private string m_strFile;
		private Merge.eMergeOptions m_eMergeOptions;
		private SettingsManager m_oSettingsManager;
		private UserSettings m_oUserSettings;
		private CommonSettings m_oCommonSettings;
		private ApplicationSettings m_oAppSettings;
		private ArrayList m_alMergeFormsList;
#if FILE_CACHE // the zap-header cache (FileCacheManager, FileDataAdapter.cs: WTDataConnectionType, FileDataAdaptor) is out of the
		// build; no job of the dialog uses it: the reports grid lists the report files of the folder chosen
		private WTDataConnectionType m_eDataConnectionType;
		private FileCacheManager m_FileCache;
#endif
		private DataTable m_dtReports;
		private DataView m_dvReports;
#if FILE_CACHE // FileDataAdaptor (FileDataAdapter.cs, out of the build): see above
		private FileDataAdaptor m_FileAdaptor;
#endif
		private string m_strSelectedFolder;
		private string m_strAppName;
		private MobileSyncManager m_MobileSyncManager;
		private Bitmap m_imgTransparentImage;
		private SearchStateInfo m_SearchState;

		private Thread m_VerifyFileCacheThread;
		private bool m_bCancelVerifyFileCache;
		private StatusDialog m_frmStatus;
		#endregion

		#region UI Members
		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.GlassButton btnCancel;
		private eldefen.Common.Controls.GlassButton btnOK;
		private eldefen.Common.Controls.HeaderPanel pnlFormsInReport;
		private eldefen.Common.Controls.HeaderPanel headerPanel1;
		private eldefen.Common.Controls.ShadowLine shadowLine1;
		private DevComponents.DotNetBar.PanelEx lblSmartMergeOptions;
		private System.Windows.Forms.Panel panel2;
		private eldefen.Common.Controls.alaRadioButton optFormsOnly;
		private eldefen.Common.Controls.alaRadioButton optFormsAndData;
		private System.Windows.Forms.Panel panel1;
		private eldefen.Common.Controls.alaRadioButton optSelectedFormsInReport;
		private eldefen.Common.Controls.alaRadioButton optEntireReport;
		private System.Windows.Forms.Label lblSignatureType;
		private eldefen.Common.Controls.ShadowLine shadowLine2;
		private DevComponents.DotNetBar.PanelEx lblSelectASourceFile;
		private eldefen.Common.Controls.alaRadioButton optClone;
		private System.Windows.Forms.Label label1;
		private eldefen.Common.Controls.GlassButton btnClear;
		private eldefen.Common.Controls.GlassButton btnFind;
		private System.Windows.Forms.TextBox txtSearch;
		private eldefen.Common.Controls.ShadowLine shadowLine3;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.DataGridView dgFormsInReport;
		private eldefen.Common.Controls.GlassButton btnUnmarkAll;
		private eldefen.Common.Controls.GlassButton btnMarkAll;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.Panel pnlGridHeight;
		private System.Windows.Forms.Timer tmrRefreshFormsList;
		private System.Windows.Forms.Panel panel4;
		private eldefen.WinTOTAL.Controls.FolderTree folderTree1;
		private eldefen.WinTOTAL.Controls.alaFileGridView dgReports;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Description;
		private eldefen.Common.Controls.alaCheckBox chkTextFormatting;
		private eldefen.Common.Controls.alaCheckBox chkFieldFormatting;
		private eldefen.Common.Controls.alaCheckBox chkWorkfileItems;
		private eldefen.Common.Controls.SearchControl m_ReportSearchControl;
		private eldefen.Common.Controls.alaCheckBox chkMaps;
		private eldefen.Common.Controls.alaCheckBox chkSketch;
		private eldefen.Common.Controls.alaCheckBox chkSubjectPhotos;
		#endregion

		#region Public
		public Merge.eMergeOptions MergeOptions
			{
			get { return m_eMergeOptions; }
			set
				{
				m_eMergeOptions = value;
				optFormsOnly.Checked = value == Merge.eMergeOptions.MergeForms;
				optFormsAndData.Checked = value == Merge.eMergeOptions.MergeData;
				optClone.Checked = value == Merge.eMergeOptions.Clone;
				}
			}

		public bool KeepExistingSketch
			{
			get { return !chkSketch.Checked; }
			}

		public bool IncludeMapImages
			{
			get { return chkMaps.Checked; }
			}

		public bool IncludePropertyPhotos
			{
			get { return chkSubjectPhotos.Checked; }
			}

		public bool IncludeTextFormatting
			{
			get { return chkTextFormatting.Checked; }
			}

		public bool IncludeFieldFormatting
			{
			get { return chkFieldFormatting.Checked; }
			}

		public bool IncludeWorkfileItems
			{
			get { return chkWorkfileItems.Checked; }
			}

		/// <summary>The codes of the forms to merge (all the source's forms with "entire report").</summary>
		public ArrayList MergeFormsList
			{
			get { return m_alMergeFormsList; }
			set
				{
				m_alMergeFormsList = value;
				}
			}
		#endregion

		#region Constructor
		public frmMerge(SettingsManager oSettingsManager)
			{
			m_oSettingsManager = oSettingsManager;
			m_oUserSettings = oSettingsManager.UserSettings;
			m_oCommonSettings = oSettingsManager.CommonSettings;
			m_oAppSettings = oSettingsManager.ApplicationSettings;
			m_alMergeFormsList = new ArrayList();
			InitializeComponent();
			folderTree1.RootFolderPath = m_oCommonSettings.PrivateWorkFilesDir;
			folderTree1.FolderTypesToShow = eldefen.WinTOTAL.Controls.FMFolderType.Private;
			MergeOptions = Merge.eMergeOptions.MergeData;
			}

		/// <summary>The source report chosen.</summary>
		public string File
			{
			get { return m_strFile; }
			}
		#endregion

		#region Save Form
		private void btnOK_Click(object sender, EventArgs e)
			{
			string strFile = GetSelectedReportFile();
			if (strFile == null)
				{
				MessageBox.Show(this, "Select the report to merge from.", "Merge", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				}
			ArrayList alForms = new ArrayList();
			foreach (DataGridViewRow row in dgFormsInReport.Rows)
				if (optEntireReport.Checked || Convert.ToBoolean(row.Cells[Column1.Index].Value))
					alForms.Add(row.Tag);
			if (alForms.Count == 0)
				{
				MessageBox.Show(this, "Mark the forms to merge.", "Merge", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				}
			m_strFile = strFile;
			m_alMergeFormsList = alForms;
			DialogResult = DialogResult.OK;
			Close();
			}

		private void SaveSettings()
			{
			}
		#endregion

		#region Cancel Form
		private void btnCancel_Click(object sender, EventArgs e)
			{
			DialogResult = DialogResult.Cancel;
			Close();
			}
		#endregion

		private void frmMerge_Shown(object sender, EventArgs e)
			{
			folderTree1.SelectFolder(string.IsNullOrEmpty(m_oUserSettings.CurrPubDocsDir) ? m_oCommonSettings.PrivateWorkFilesDir : m_oUserSettings.CurrPubDocsDir);
			}

		#region Search
		private void btnFind_Click(object sender, EventArgs e)
			{
			if (txtSearch.Text.Trim().Length > 0)
				SearchReports(txtSearch.Text.Trim(), true);
			}

		private void btnClear_Click(object sender, EventArgs e)
			{
			txtSearch.Text = "";
			EndSearch();
			}
		#endregion

		#region Merge Type OptionButton Group

		private void optFormsOnly_CheckedChanged(object sender, EventArgs e)
			{
			if (optFormsOnly.Checked)
				m_eMergeOptions = Merge.eMergeOptions.MergeForms;
			}

		private void optClone_CheckedChanged(object sender, EventArgs e)
			{
			if (optClone.Checked)
				m_eMergeOptions = Merge.eMergeOptions.Clone;
			}

		private void optFormsAndData_CheckedChanged(object sender, EventArgs e)
			{
			if (optFormsAndData.Checked)
				m_eMergeOptions = Merge.eMergeOptions.MergeData;
			}
		#endregion

		#region optSelectedFormsInReport_CheckedChanged
		private void optSelectedFormsInReport_CheckedChanged(object sender, EventArgs e)
			{
			dgFormsInReport.Enabled = btnMarkAll.Enabled = btnUnmarkAll.Enabled = optSelectedFormsInReport.Checked;
			}

		private void optEntireReport_CheckedChanged(object sender, EventArgs e)
			{
			dgFormsInReport.Enabled = btnMarkAll.Enabled = btnUnmarkAll.Enabled = !optEntireReport.Checked;
			}
		#endregion

		private void btnMarkAll_Click(object sender, EventArgs e)
			{
			MarkAll();
			}

		private void btnUnmarkAll_Click(object sender, EventArgs e)
			{
			UnMarkAll();
			}

		private void MarkAll()
			{
			foreach (DataGridViewRow row in dgFormsInReport.Rows)
				row.Cells[Column1.Index].Value = true;
			}

		private void UnMarkAll()
			{
			foreach (DataGridViewRow row in dgFormsInReport.Rows)
				row.Cells[Column1.Index].Value = false;
			}

		private void dgFormsInReport_CellContentClick(object sender, DataGridViewCellEventArgs e)
			{
			if (e.RowIndex >= 0 && e.ColumnIndex == Column1.Index)
				dgFormsInReport.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}

		#region frmMerge_FormClosing
		private void frmMerge_FormClosing(object sender, FormClosingEventArgs e)
			{
			}
		#endregion

		private void frmMerge_Resize(object sender, EventArgs e)
			{
			}

		/// <summary>Lists the forms of the report selected (its ORDER form holds tracking data only).</summary>
		private void tmrRefreshFormsList_Tick(object sender, EventArgs e)
			{
			tmrRefreshFormsList.Stop();
			dgFormsInReport.Rows.Clear();
			string strFile = GetSelectedReportFile();
			if (strFile == null)
				return;
			using (eldefen.Appraisal.XmlData.TOTAL.TotalXmlData oData = new eldefen.Appraisal.XmlData.TOTAL.TotalXmlData(strFile, true))
				{
				foreach (eldefen.Appraisal.XmlData.TOTAL.TotalXmlData.FormData oForm in oData.Forms)
					{
					if (oForm.FormCode == "ORDER")
						continue;
					int n = dgFormsInReport.Rows.Add(false, string.IsNullOrEmpty(oForm.Description) ? oForm.FormCode : oForm.Description);
					dgFormsInReport.Rows[n].Tag = oForm.FormCode;
					}
				}
			}

		private string GetSelectedReportFile()
			{
			if (dgReports.CurrentRow == null || m_strSelectedFolder == null)
				return null;
			return Path.Combine(Convert.ToString(dgReports.CurrentRow.Cells["Folder"].Value), Convert.ToString(dgReports.CurrentRow.Cells["FileName"].Value));
			}


		#region Helpers

		#region Search Panel - Event Handlers
		private void folderTree1_AfterFolderSelected(object sender, eldefen.WinTOTAL.Controls.FolderTreeEventsArgs e)
			{
			m_strSelectedFolder = e.FolderPath;
			RebindReportsGrid();
			}

		/// <summary>The reports grid lists the report files (.zip) of the folder selected.</summary>
		private void RebindReportsGrid()
			{
			m_dtReports = NewReportsTable();
			if (m_strSelectedFolder != null)
				SearchFolder(m_dtReports, m_strSelectedFolder, "");
			m_dvReports = new DataView(m_dtReports);
			dgReports.DataSource = m_dvReports;
			dgReports_SelectionChanged(dgReports, EventArgs.Empty);
			}

		private void dgReports_SelectionChanged(object sender, EventArgs e)
			{
			tmrRefreshFormsList.Stop();
			tmrRefreshFormsList.Start();
			}

		private void txtSearch_Enter(object sender, EventArgs e)
			{
			}

		private void txtSearch_Leave(object sender, EventArgs e)
			{
			}

		private void dgReports_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
			{
			}
		#endregion

		#region Field and Text Formatting Checkboxes - Event Handlers
		private void chkFieldFormatting_CheckedChanged(object sender, EventArgs e)
			{
			}

		private void chkTextFormatting_CheckedChanged(object sender, EventArgs e)
			{
			}

		private void chkWorkfileItems_CheckedChanged(object sender, EventArgs e)
			{
			}
		#endregion

		private void lblExclude_Click(object sender, EventArgs e)
			{
			}

		#region FileCache
		private void StopVerifyFileCacheThread(int nWaitTime)
			{
			}

		private void StopVerifyFileCacheThread()
			{
			}

#if FILE_CACHE // FileAdaptorFillStatusEventsArgs (FileDataAdapter.cs, out of the build): see above
		private void SearchFileAdaptor_OnFillStatus(object sender, FileAdaptorFillStatusEventsArgs e)
			{
			}
#endif

		/// <summary>The reports grid's table: a report file's name, date and folder.</summary>
		private static DataTable NewReportsTable()
			{
			DataTable dt = new DataTable();
			dt.Columns.Add("FileName");
			dt.Columns.Add("Modified");
			dt.Columns.Add("Folder");
			return dt;
			}

		/// <summary>Adds the report files (.zip) of the folder whose names hold the criteria ("" for all); returns how many.</summary>
		private int SearchFolder(DataTable dtAllReports, string strFolderPath, string strSearchCriteria)
			{
			int nFound = 0;
			if (!Directory.Exists(strFolderPath))
				return 0;
			foreach (FileInfo oFile in new DirectoryInfo(strFolderPath).GetFiles("*.zip"))
				{
				if (oFile.Name.IndexOf(strSearchCriteria, StringComparison.CurrentCultureIgnoreCase) < 0)
					continue;
				dtAllReports.Rows.Add(oFile.Name, oFile.LastWriteTime.ToString("g"), strFolderPath);
				nFound++;
				}
			return nFound;
			}

		/// <summary>
		/// nOutdatedHeaders is passed by ref, so the method writes into the caller's own counter
		/// instead of returning one, and the caller must assign it before the call.
		/// </summary>
		private void VerifyFileCacheByFolder(string strFolderPath, bool bVerifySubFolders, bool bUpdateZapHeaders, ref int nOutdatedHeaders)
			{
			}

		private int VerifyFileCache(bool bUpgradeZapHeaders)
			{
			return 0;
			}

		private void LaunchZapHeaderUpgradeUtility()
			{
			}

		/// <summary>
		/// Matches any parameterless void method, which is the shape Control.Invoke and BeginInvoke
		/// accept for running work on the UI thread.
		/// </summary>
		private delegate void DelegateVoidFunc();

		/// <summary>
		/// The single object parameter fits ParameterizedThreadStart, so the root nodes arrive
		/// boxed as object and have to be cast back here.
		/// </summary>
		private void VerifyFileCacheHelper(object oRootNodesObj)
			{
			}

		private void StartVerifyFileCacheThread()
			{
			}

		/// <summary>Searches the folder tree's root and every folder under it.</summary>
		private int SearchAllFolders(string strSearchCriteria)
			{
			string strRoot = folderTree1.RootFolderPath;
			int nFound = SearchFolder(m_dtReports, strRoot, strSearchCriteria);
			if (Directory.Exists(strRoot))
				foreach (string strFolder in Directory.GetDirectories(strRoot, "*", SearchOption.AllDirectories))
					nFound += SearchFolder(m_dtReports, strFolder, strSearchCriteria);
			return nFound;
			}

		/// <summary>Lists the reports whose file names hold the criteria, in all folders or the folder selected.</summary>
		private int SearchReports(string strSearchCriteria, bool bAllFolders)
			{
			m_SearchState.InSearch = true;
			m_SearchState.AllFolderSearch = bAllFolders;
			m_SearchState.CurrentFolder = m_strSelectedFolder;
			m_dtReports = NewReportsTable();
			int nFound = bAllFolders ? SearchAllFolders(strSearchCriteria) : SearchFolder(m_dtReports, m_strSelectedFolder, strSearchCriteria);
			m_dvReports = new DataView(m_dtReports);
			dgReports.DataSource = m_dvReports;
			dgReports_SelectionChanged(dgReports, EventArgs.Empty);
			return nFound;
			}

		/// <summary>Back to the reports of the folder selected; returns how many.</summary>
		private int EndSearch()
			{
			m_SearchState.Reset();
			RebindReportsGrid();
			return m_dtReports.Rows.Count;
			}
		#endregion

		#region ReportSearchControl
		private void m_ReportSearchControl_OnSearchButtonClicked(object sender, SearchButtonEventArgs e)
			{
			}
		#endregion

		#region Restore Advanced Search State
		/// <summary>
		/// Being a struct, SearchStateInfo is copied on assignment, so Reset must be called on
		/// m_SearchState itself; calling it on a local copy leaves the field unchanged.
		/// </summary>
		private struct SearchStateInfo
			{
			public bool InSearch;
			public bool AllFolderSearch;
			public string CurrentFolder;
			/// <summary>
			/// The advanced search state is kept as a string, so whatever it records has to
			/// round-trip through text.
			/// </summary>
			public string AdvancedSearchState;

			public void Reset()
				{
				InSearch = false;
				AllFolderSearch = false;
				CurrentFolder = null;
				AdvancedSearchState = null;
				}
			}
		#endregion

		#region CreateBitmap
		/// <summary>
		/// Static, so it reaches no instance state and does not depend on this form's members being
		/// set.
		/// </summary>
		private static Bitmap CreateBitmap(int width, int height)
			{
			return null;
			}
		#endregion

		#region IDisposable Implementation

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
			}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>The controls the dialog's code uses.</summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.folderTree1 = new eldefen.WinTOTAL.Controls.FolderTree();
			this.dgReports = new eldefen.WinTOTAL.Controls.alaFileGridView();
			this.dgFormsInReport = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnMarkAll = new eldefen.Common.Controls.GlassButton();
			this.btnUnmarkAll = new eldefen.Common.Controls.GlassButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.optFormsOnly = new eldefen.Common.Controls.alaRadioButton();
			this.optFormsAndData = new eldefen.Common.Controls.alaRadioButton();
			this.optClone = new eldefen.Common.Controls.alaRadioButton();
			this.optSelectedFormsInReport = new eldefen.Common.Controls.alaRadioButton();
			this.optEntireReport = new eldefen.Common.Controls.alaRadioButton();
			this.chkMaps = new eldefen.Common.Controls.alaCheckBox();
			this.chkSketch = new eldefen.Common.Controls.alaCheckBox();
			this.chkSubjectPhotos = new eldefen.Common.Controls.alaCheckBox();
			this.chkTextFormatting = new eldefen.Common.Controls.alaCheckBox();
			this.chkFieldFormatting = new eldefen.Common.Controls.alaCheckBox();
			this.chkWorkfileItems = new eldefen.Common.Controls.alaCheckBox();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnFind = new eldefen.Common.Controls.GlassButton();
			this.btnClear = new eldefen.Common.Controls.GlassButton();
			this.tmrRefreshFormsList = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			this.ClientSize = new System.Drawing.Size(760, 500);
			// the source report: folder tree and the report files of the folder chosen
			this.folderTree1.Name = "folderTree1";
			this.folderTree1.Location = new System.Drawing.Point(8, 8);
			this.folderTree1.Size = new System.Drawing.Size(220, 300);
			this.Controls.Add(this.folderTree1);
			this.folderTree1.TreeViewControl.BackColor = System.Drawing.Color.White;
			this.folderTree1.TreeViewControl.SelectedItemBackColor = this.folderTree1.TreeViewControl.SelectedItemBackColorNonFocused = System.Drawing.Color.LightSteelBlue;
			this.folderTree1.TreeViewControl.SelectedItemForeColor = this.folderTree1.TreeViewControl.SelectedItemForeColorNonFocused = System.Drawing.Color.Black;
			this.folderTree1.TreeViewControl.SelectedItemBorderColor = this.folderTree1.TreeViewControl.SelectedItemBorderColorNonFocused = System.Drawing.Color.SteelBlue;
			this.folderTree1.AfterFolderSelected += new eldefen.WinTOTAL.Controls.FolderTree.FolderSelectedHandler(this.folderTree1_AfterFolderSelected);
			this.dgReports.Name = "dgReports";
			this.dgReports.Location = new System.Drawing.Point(236, 8);
			this.dgReports.Size = new System.Drawing.Size(260, 300);
			this.Controls.Add(this.dgReports);
			this.dgReports.ReadOnly = true;
			this.dgReports.AllowUserToAddRows = false;
			this.dgReports.MultiSelect = false;
			this.dgReports.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgReports.SelectionChanged += new System.EventHandler(this.dgReports_SelectionChanged);
			// the forms of the source report, with a tick to merge each
			this.Column1.HeaderText = "Merge";
			this.Column1.Name = "Column1";
			this.Column1.Width = 50;
			this.Description.HeaderText = "Form";
			this.Description.Name = "Description";
			this.Description.ReadOnly = true;
			this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgFormsInReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column1, this.Description });
			this.dgFormsInReport.AllowUserToAddRows = false;
			this.dgFormsInReport.RowHeadersVisible = false;
			this.dgFormsInReport.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFormsInReport_CellContentClick);
			this.dgFormsInReport.Name = "dgFormsInReport";
			this.dgFormsInReport.Location = new System.Drawing.Point(504, 8);
			this.dgFormsInReport.Size = new System.Drawing.Size(248, 268);
			this.Controls.Add(this.dgFormsInReport);
			this.btnMarkAll.Name = "btnMarkAll";
			this.btnMarkAll.Location = new System.Drawing.Point(504, 282);
			this.btnMarkAll.Size = new System.Drawing.Size(120, 26);
			this.btnMarkAll.Text = "Mark All";
			this.Controls.Add(this.btnMarkAll);
			this.btnMarkAll.Click += new System.EventHandler(this.btnMarkAll_Click);
			this.btnUnmarkAll.Name = "btnUnmarkAll";
			this.btnUnmarkAll.Location = new System.Drawing.Point(632, 282);
			this.btnUnmarkAll.Size = new System.Drawing.Size(120, 26);
			this.btnUnmarkAll.Text = "Unmark All";
			this.Controls.Add(this.btnUnmarkAll);
			this.btnUnmarkAll.Click += new System.EventHandler(this.btnUnmarkAll_Click);
			// merge type
			this.panel2.Name = "panel2";
			this.panel2.Location = new System.Drawing.Point(8, 316);
			this.panel2.Size = new System.Drawing.Size(240, 84);
			this.Controls.Add(this.panel2);
			this.optFormsOnly.Name = "optFormsOnly";
			this.optFormsOnly.EnabledForeColor = System.Drawing.SystemColors.ControlText;
			this.optFormsOnly.Location = new System.Drawing.Point(4, 4);
			this.optFormsOnly.Size = new System.Drawing.Size(230, 22);
			this.optFormsOnly.Text = "Forms only";
			this.panel2.Controls.Add(this.optFormsOnly);
			this.optFormsOnly.CheckedChanged += new System.EventHandler(this.optFormsOnly_CheckedChanged);
			this.optFormsAndData.Name = "optFormsAndData";
			this.optFormsAndData.EnabledForeColor = System.Drawing.SystemColors.ControlText;
			this.optFormsAndData.Location = new System.Drawing.Point(4, 30);
			this.optFormsAndData.Size = new System.Drawing.Size(230, 22);
			this.optFormsAndData.Text = "Forms and data";
			this.panel2.Controls.Add(this.optFormsAndData);
			this.optFormsAndData.CheckedChanged += new System.EventHandler(this.optFormsAndData_CheckedChanged);
			this.optClone.Name = "optClone";
			this.optClone.EnabledForeColor = System.Drawing.SystemColors.ControlText;
			this.optClone.Location = new System.Drawing.Point(4, 56);
			this.optClone.Size = new System.Drawing.Size(230, 22);
			this.optClone.Text = "Clone (all the source's data)";
			this.panel2.Controls.Add(this.optClone);
			this.optClone.CheckedChanged += new System.EventHandler(this.optClone_CheckedChanged);
			// which forms
			this.panel1.Name = "panel1";
			this.panel1.Location = new System.Drawing.Point(256, 316);
			this.panel1.Size = new System.Drawing.Size(240, 58);
			this.Controls.Add(this.panel1);
			this.optSelectedFormsInReport.Name = "optSelectedFormsInReport";
			this.optSelectedFormsInReport.EnabledForeColor = System.Drawing.SystemColors.ControlText;
			this.optSelectedFormsInReport.Location = new System.Drawing.Point(4, 4);
			this.optSelectedFormsInReport.Size = new System.Drawing.Size(230, 22);
			this.optSelectedFormsInReport.Text = "Selected forms in report";
			this.panel1.Controls.Add(this.optSelectedFormsInReport);
			this.optSelectedFormsInReport.Checked = true;
			this.optSelectedFormsInReport.CheckedChanged += new System.EventHandler(this.optSelectedFormsInReport_CheckedChanged);
			this.optEntireReport.Name = "optEntireReport";
			this.optEntireReport.EnabledForeColor = System.Drawing.SystemColors.ControlText;
			this.optEntireReport.Location = new System.Drawing.Point(4, 30);
			this.optEntireReport.Size = new System.Drawing.Size(230, 22);
			this.optEntireReport.Text = "Entire report";
			this.panel1.Controls.Add(this.optEntireReport);
			this.optEntireReport.CheckedChanged += new System.EventHandler(this.optEntireReport_CheckedChanged);
			// what else to bring
			this.chkMaps.Name = "chkMaps";
			this.chkMaps.Location = new System.Drawing.Point(504, 316);
			this.chkMaps.Size = new System.Drawing.Size(248, 20);
			this.chkMaps.Text = "Map images";
			this.Controls.Add(this.chkMaps);
			this.chkSketch.Name = "chkSketch";
			this.chkSketch.Location = new System.Drawing.Point(504, 338);
			this.chkSketch.Size = new System.Drawing.Size(248, 20);
			this.chkSketch.Text = "Sketch";
			this.Controls.Add(this.chkSketch);
			this.chkSubjectPhotos.Name = "chkSubjectPhotos";
			this.chkSubjectPhotos.Location = new System.Drawing.Point(504, 360);
			this.chkSubjectPhotos.Size = new System.Drawing.Size(248, 20);
			this.chkSubjectPhotos.Text = "Subject photos";
			this.Controls.Add(this.chkSubjectPhotos);
			this.chkTextFormatting.Name = "chkTextFormatting";
			this.chkTextFormatting.Location = new System.Drawing.Point(504, 382);
			this.chkTextFormatting.Size = new System.Drawing.Size(248, 20);
			this.chkTextFormatting.Text = "Text formatting";
			this.Controls.Add(this.chkTextFormatting);
			this.chkFieldFormatting.Name = "chkFieldFormatting";
			this.chkFieldFormatting.Location = new System.Drawing.Point(504, 404);
			this.chkFieldFormatting.Size = new System.Drawing.Size(248, 20);
			this.chkFieldFormatting.Text = "Field formatting";
			this.Controls.Add(this.chkFieldFormatting);
			this.chkWorkfileItems.Name = "chkWorkfileItems";
			this.chkWorkfileItems.Location = new System.Drawing.Point(504, 426);
			this.chkWorkfileItems.Size = new System.Drawing.Size(248, 20);
			this.chkWorkfileItems.Text = "Workfile items";
			this.Controls.Add(this.chkWorkfileItems);
			this.btnOK.Name = "btnOK";
			this.btnOK.Location = new System.Drawing.Point(580, 464);
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.Text = "OK";
			this.Controls.Add(this.btnOK);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Location = new System.Drawing.Point(672, 464);
			this.btnCancel.Size = new System.Drawing.Size(80, 28);
			this.btnCancel.Text = "Cancel";
			this.Controls.Add(this.btnCancel);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// search the reports by file name
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Location = new System.Drawing.Point(8, 470);
			this.txtSearch.Size = new System.Drawing.Size(300, 20);
			this.Controls.Add(this.txtSearch);
			this.btnFind.Name = "btnFind";
			this.btnFind.Location = new System.Drawing.Point(316, 466);
			this.btnFind.Size = new System.Drawing.Size(80, 28);
			this.btnFind.Text = "Find";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			this.Controls.Add(this.btnFind);
			this.btnClear.Name = "btnClear";
			this.btnClear.Location = new System.Drawing.Point(404, 466);
			this.btnClear.Size = new System.Drawing.Size(80, 28);
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			this.Controls.Add(this.btnClear);
			this.tmrRefreshFormsList.Interval = 200;
			this.tmrRefreshFormsList.Tick += new System.EventHandler(this.tmrRefreshFormsList_Tick);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.Name = "frmMerge";
			this.Text = "Merge from Another Report";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Shown += new System.EventHandler(this.frmMerge_Shown);
			this.ResumeLayout(false);
			}
		#endregion

		#endregion
		}
	}
