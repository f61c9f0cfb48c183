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
		private WTDataConnectionType m_eDataConnectionType;
		private FileCacheManager m_FileCache;
		private DataTable m_dtReports;
		private DataView m_dvReports;
		private FileDataAdaptor m_FileAdaptor;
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
			get { return Merge.eMergeOptions.MergeData; }
			set
				{
				}
			}

		public bool KeepExistingSketch
			{
			get { return false; }
			}

		public bool IncludeMapImages
			{
			get { return false; }
			}

		public bool IncludePropertyPhotos
			{
			get { return false; }
			}

		public bool IncludeTextFormatting
			{
			get { return false; }
			}

		public bool IncludeFieldFormatting
			{
			get { return false; }
			}

		public bool IncludeWorkfileItems
			{
			get { return false; }
			}

		public ArrayList MergeFormsList
			{
			get { return null; }
			set
				{
				}
			}
		#endregion

		#region Constructor
		public frmMerge(SettingsManager oSettingsManager)
			{
			}
		public string File
			{
			get { return null; }
			}
		#endregion

		#region Save Form
		private void btnOK_Click(object sender, EventArgs e)
			{
			}

		private void SaveSettings()
			{
			}
		#endregion

		#region Cancel Form
		private void btnCancel_Click(object sender, EventArgs e)
			{
			}
		#endregion

		private void frmMerge_Shown(object sender, EventArgs e)
			{
			}

		#region Search
		private void btnFind_Click(object sender, EventArgs e)
			{
			}

		private void btnClear_Click(object sender, EventArgs e)
			{
			}
		#endregion

		#region Merge Type OptionButton Group

		private void optFormsOnly_CheckedChanged(object sender, EventArgs e)
			{
			}

		private void optClone_CheckedChanged(object sender, EventArgs e)
			{
			}

		private void optFormsAndData_CheckedChanged(object sender, EventArgs e)
			{
			}
		#endregion

		#region optSelectedFormsInReport_CheckedChanged
		private void optSelectedFormsInReport_CheckedChanged(object sender, EventArgs e)
			{
			}

		private void optEntireReport_CheckedChanged(object sender, EventArgs e)
			{
			}
		#endregion

		private void btnMarkAll_Click(object sender, EventArgs e)
			{
			}

		private void btnUnmarkAll_Click(object sender, EventArgs e)
			{
			}

		private void MarkAll()
			{
			}

		private void UnMarkAll()
			{
			}

		private void dgFormsInReport_CellContentClick(object sender, DataGridViewCellEventArgs e)
			{
			}

		#region frmMerge_FormClosing
		private void frmMerge_FormClosing(object sender, FormClosingEventArgs e)
			{
			}
		#endregion

		private void frmMerge_Resize(object sender, EventArgs e)
			{
			}

		private void tmrRefreshFormsList_Tick(object sender, EventArgs e)
			{
			}

		private string GetSelectedReportFile()
			{
			return null;
			}


		#region Helpers

		#region Search Panel - Event Handlers
		private void folderTree1_AfterFolderSelected(object sender, eldefen.WinTOTAL.Controls.FolderTreeEventsArgs e)
			{
			}

		private void RebindReportsGrid()
			{
			}

		private void dgReports_SelectionChanged(object sender, EventArgs e)
			{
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

		private void SearchFileAdaptor_OnFillStatus(object sender, FileAdaptorFillStatusEventsArgs e)
			{
			}

		private int SearchFolder(DataTable dtAllReports, string strFolderPath, string strSearchCriteria)
			{
			return 0;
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

		private int SearchAllFolders(string strSearchCriteria)
			{
			return 0;
			}

		private int SearchReports(string strSearchCriteria, bool bAllFolders)
			{
			return 0;
			}

		private int EndSearch()
			{
			return 0;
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
			}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
			{
			}
		#endregion

		#endregion
		}
	}
