/*
 * Lets the user pick an earlier report, see the comparables it holds, tick the ones to keep, and
 * save a new report in which those comps are marked selected. Reports come from a folder tree in
 * file-system mode, or from cached report files when the sync manager is connected to a server.
 * frmOldComps_Shown picks the mode and starts a timer. The timer rebinds the reports grid once
 * sync is idle and renumbers its row headers. Choosing a report row fills the comps grid, and OK
 * rereads that report as XML, marks the ticked comps, attaches any collateral zip contents, saves,
 * and exposes the saved path through SelectedFile.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using eldefen.Appraisal.MobileSync;
using eldefen.WinTOTAL.Controls;

namespace eldefen.WinTOTAL.Library
{
	/// <summary>
	/// Summary description for frmOldComps.
	/// </summary>
	public partial class frmOldComps : EldefenForm
	{
        /// <summary>
        /// Source of every other settings object and of the sync manager, and passed on to each
        /// FileCacheManager and FileDataAdaptor this form creates.
        /// </summary>
        private SettingsManager m_oSettingsManager;
        private UserSettings m_oUserSettings;
        private CommonSettings m_oCommonSettings;
        private ApplicationSettings m_oAppSettings;
        /// <summary>
        /// IsBusy controls whether the timer rebinds and whether ImportComps allows an import.
        /// IsConnectedToServer decides the data mode in frmOldComps_Shown.
        /// </summary>
        private MobileSyncManager m_MobileSyncManager;
        /// <summary>
        /// Assigned only in frmOldComps_Shown and not changed afterwards; RebindReportsGrid
        /// branches on it.
        /// </summary>
        private WTDataConnectionType m_eDataConnectionType;
        /// <summary>
        /// Created on first need, either in the server branch of RebindReportsGrid or in
        /// btnOK_Click, and kept for the life of the form.
        /// </summary>
        private FileCacheManager m_FileCache;

        /// <summary>
        /// The table currently bound to dgReports. It must be refreshed whenever DataSource
        /// changes, because GetSelectedReportFile looks up rows through its DefaultView.
        /// </summary>
        private System.Data.DataTable m_dtReports;
        /// <summary>
        /// DefaultView of m_dtReports. GetSelectedReportFile indexes it with the grid's currency
        /// position, and ImportComps checks its row count.
        /// </summary>
        private System.Data.DataView m_dvReports;
        /// <summary>
        /// Supplies the reports table and reads the chosen report as XML. In server mode it is
        /// replaced only when cached files exist, so otherwise it keeps its earlier value, which is
        /// null on first use.
        /// </summary>
        private FileDataAdaptor m_FileAdaptor;
        
        private string m_strSelectedFolder;
        private string m_strAppName;
        /// <summary>
        /// Stays null until btnOK_Click saves a report; it then holds the path returned by
        /// alaReport.Save.
        /// </summary>
        private string m_strFile = null;

        private System.Drawing.Bitmap m_imgTransparentImage;
        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private System.Windows.Forms.Label label1;
        private FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TextBox txtSearch;
        private eldefen.Common.Controls.ShadowLine shadowLine3;
        private eldefen.Common.Controls.GlassButton btnFind;
        private System.Windows.Forms.Timer tmrRefreshCompsList;
        private eldefen.WinTOTAL.Controls.alaFileGridView dgReports;
        private eldefen.Common.Controls.HeaderPanel pnlFormsInReport;
        private System.Windows.Forms.DataGridView dgCompsInReport;
        private eldefen.Common.Controls.GlassButton btnUnmarkAll;
        private eldefen.Common.Controls.GlassButton btnClear;
        private eldefen.Common.Controls.GlassButton btnMarkAll;
        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private eldefen.Common.Controls.GlassButton btnOK;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn PropType;
        private DataGridViewTextBoxColumn Description;
        private eldefen.WinTOTAL.Controls.FolderTree folderTree1;
        private Label lblHeading;


        /// <summary>
        /// Null unless the OK path reached the save step.
        /// </summary>
        public string SelectedFile
        {
            get
            {
                return this.m_strFile;
            }
        }

        /// <summary>
        /// Reading this property has a side effect: when sync is busy it shows a message box and
        /// returns "". It also returns "" when the reports view is empty, and "IMPORT" in every
        /// other case, so callers compare the returned string.
        /// </summary>
        public string ImportComps
        {
            get
            {
                if (this.m_MobileSyncManager.IsBusy)
                {
                    AlaMessageBox.Show(this, "Data syncronization is still in progress. Unable to import from existing reports at this time." + Environment.NewLine + Environment.NewLine +
                        "If the problem persists, you can try to manually correct the conflicts through the \"Manage Activity Log.\"", "WinTOTAL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return "";
                }
                else if (m_dvReports.Count <= 0)
                    return "";
                else
                    return "IMPORT";
            }
        }
        
        /// <summary>
        /// The settings manager must already expose its sync manager, user settings, common
        /// settings and application settings, because each is read here without a null check.
        /// </summary>
        public frmOldComps(SettingsManager oSettingsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.m_oSettingsManager = oSettingsManager;

            this.m_MobileSyncManager = this.m_oSettingsManager.MobileSyncManager;
            this.m_oUserSettings = this.m_oSettingsManager.UserSettings;
            this.m_oCommonSettings = this.m_oSettingsManager.CommonSettings;
            this.m_oAppSettings = this.m_oSettingsManager.ApplicationSettings;

            this.m_strAppName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);

            // The tree is rooted at the private work-files folder, and the current public
            // documents folder is preselected in it.
            this.folderTree1.RootFolderPath = this.m_oCommonSettings.PrivateWorkFilesDir;
            this.folderTree1.SelectFolder(this.m_oUserSettings.CurrPubDocsDir);

            // Restores the search text that closing, Find or OK stored earlier.
            txtSearch.Text = m_oCommonSettings.CurrentCriteria;
            // Only the handler is attached here; frmOldComps_Shown is what enables the timer.
            tmrRefreshCompsList.Tick += tmrRefreshCompsList_Tick;
        }
        /// <summary>
        /// the DataGridView UI doesn't know about the underlying dataview being sorted automatically, so we want to fix teh rowheader
        /// columns to match what the users actually see, instead of what the random data source is set to
        /// </summary>
        void tmrRefreshCompsList_Tick(object sender, System.EventArgs e)
        {
            // While sync is busy, search, Find and OK are disabled. Once it is idle, the grid is
            // rebound either on first use (DataSource still null) or when AppInfo reports pending
            // updates.
            if (!this.m_MobileSyncManager.IsBusy)
            {
                // clear off the "Loading" row that we display while we're busy
                bool bRebound = false;
                if (this.dgReports.DataSource == null)
                {
                    this.RebindReportsGrid();
                    bRebound = true;
                }
                // if we've unhandled a data refresh, always call RebindReportsGrid again, to clear that message
                else if (AppInfo.Instance.HasUpdates)
                {
                    this.RebindReportsGrid();
                    bRebound = true;
                }
                // Undoes the disabling done while sync was busy. OK is not re-enabled here; in
                // server mode RebindReportsGrid sets it.
                if (this.txtSearch.Enabled == false)
                {
                    this.txtSearch.Enabled = true;
                    this.btnFind.Enabled = true;
                }
                // Moving to the first row raises SelectionChanged, which reloads the comps list.
                // This only happens after a rebind, and is skipped while the search box has focus,
                // so typing is not wiped out.
                if (bRebound && this.dgReports.Rows.Count > 0 && this.txtSearch.Focused == false)
                {
                    this.dgReports.CurrentCell = this.dgReports.Rows[0].Cells[0];
                    this.txtSearch.Text = "";
                }
            }
            else
            {
                this.txtSearch.Enabled = false;
                this.btnFind.Enabled = false;
                this.btnOK.Enabled = false;
            }
            // Row headers count 1..n in ascending order and n..1 in descending order. For example,
            // with 5 rows sorted descending, row 0 gets -0+4+1 = 5 and row 4 gets -4+4+1 = 1.
            int nOrderDirection = 1;
            if (dgReports.SortOrder == System.Windows.Forms.SortOrder.Descending)
                nOrderDirection = -1;

            // The header width is fitted to the header numbers once they have been set.
            for (int Index = 0; dgReports.Rows.Count > Index; Index++)
            {
                int newIndex = Index * (nOrderDirection);
                if (nOrderDirection < 0)
                    newIndex += dgReports.Rows.Count - 1;
                dgReports.Rows[Index].HeaderCell.Value = (newIndex + 1).ToString();
            }
            this.dgReports.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);
        }

        /// <summary>
        /// In server mode the chosen folder makes no difference to the result, because files always
        /// come from CachedResourcesDir.
        /// </summary>
        private void folderTree1_AfterFolderSelected(object sender, FolderTreeEventsArgs e)
        {
            RebindReportsGrid();
        }

        #region Reports Datagrid methods
        /// <summary>
        /// Server mode binds a table built from the cached report files, keyed on "SubjectAddress".
        /// If there are none, it binds an empty table holding one message row and disables OK.
        /// File-system mode binds the file table of the selected folder, using that folder's type.
        /// Both paths then refresh m_dtReports and m_dvReports so that they match the new
        /// DataSource.
        /// </summary>
        private void RebindReportsGrid()
        {
            if (this.m_eDataConnectionType == WTDataConnectionType.Server)
            {
                if (this.m_FileCache == null)
                    this.m_FileCache = new FileCacheManager(this.m_oSettingsManager);

                // Get the cached files data, but only from the cached directory... and build a new DataView
                string[] strXmlFiles = this.m_FileCache.GetCachedFiles(this.m_oCommonSettings.CachedResourcesDir);

                // If the list is empty, the adaptor is not replaced.
                if (strXmlFiles.Length > 0)
                    this.m_FileAdaptor = new FileDataAdaptor(this.m_oSettingsManager, strXmlFiles, FMFileType.XMLReport, FMFolderType.Public);

                // If there are no files..
                if (this.m_FileAdaptor == null || this.m_FileAdaptor.FileCount <= 0)
                {
                    // The message row is a real table row, with 12 values whose fourth value is
                    // the message text. OK is disabled so that this row cannot be imported.
                    this.dgReports.DataSource = this.m_FileCache.GetEmptyFileTable();
                    this.m_dtReports = this.dgReports.DataSource as System.Data.DataTable;
                    this.m_dvReports = this.m_dtReports != null ? this.m_dtReports.DefaultView : null;
                    string strEmptyMessage = "No reports are currently cached.";
                    // The wording depends on whether a sync is still fetching data or the cache is
                    // simply empty.
                    if (this.m_MobileSyncManager.IsBusy)
                        strEmptyMessage = "<Fetching data from server...>";
                    ((System.Data.DataTable)dgReports.DataSource).Rows.Add(new object[] { null, false, null, strEmptyMessage, null, null, false, "", "", "", "", "" });
                    this.btnOK.Enabled = false;
                    // Clearing HasUpdates means the timer does not rebind again for this state;
                    // the next update or a null DataSource triggers a rebind.
                    AppInfo.Instance.HasUpdates = false;
                    return;
                }
                // OK is enabled only in this branch; the file-system branch leaves its state as it
                // is.
                this.btnOK.Enabled = true;

                System.Data.DataTable dtFileCache = this.m_FileCache.GetDataTableOfCachedFiles(this.m_FileAdaptor.FileTable, "SubjectAddress");

                this.dgReports.DataSource = dtFileCache;
            }
            else
            {
                this.m_FileAdaptor = new FileDataAdaptor(this.m_oSettingsManager, folderTree1.SelectedFolder.FolderPath, FMFileType.XMLReport, folderTree1.SelectedFolder.FolderType);
                this.dgReports.DataSource = this.m_FileAdaptor.FileTable;
            }

            // The as-cast gives null when DataSource is not a DataTable, and the view is then set
            // to null as well.
            this.m_dtReports = this.dgReports.DataSource as System.Data.DataTable;
            this.m_dvReports = this.m_dtReports != null ? this.m_dtReports.DefaultView : null;

            this.dgReports.SortWith("");
        }

	    /// <summary>
	    /// Returns "" when no grid row is selected. Otherwise it maps the binding CurrencyManager
	    /// position onto m_dvReports and reads the FILE_NAME column. btnOK_Click calls it twice, so
	    /// the selection must not change in between.
	    /// </summary>
	    private string GetSelectedReportFile()
        {
            System.Data.DataRow drSelRow;
            string file = "";

            if (this.dgReports.SelectedRows.Count > 0)
            {
                drSelRow = this.m_dvReports[((System.Windows.Forms.CurrencyManager)(this.dgReports.BindingContext[this.dgReports.DataSource,""])).Position].Row;
                file = drSelRow[UniversalTableColumns.FILE_NAME].ToString();
            }
            return file;
        }




        #endregion
        #region Event Handlers

        /// <summary>
        /// The search text is stored before anything is released. Then the adaptor is disposed, the
        /// grid and view are unbound, the folder tree is disposed and set to null, and the handlers
        /// are detached.
        /// </summary>
        private void frmOldComps_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_oCommonSettings.CurrentCriteria = txtSearch.Text;

            if (this.m_FileAdaptor != null)
                this.m_FileAdaptor.Dispose();
            this.dgReports.DataSource = null;
            this.m_FileAdaptor = null;
            if(m_dvReports != null)
                this.m_dvReports.Table = null;
            this.m_dvReports = null;
            this.m_dtReports = null;
            this.m_imgTransparentImage = null;
            this.folderTree1.Dispose();
            this.folderTree1 = null;
            this.btnClear.Click -= btnClear_Click;
            this.btnOK.Click -= btnOK_Click;
            this.btnFind.Click -= btnFind_Click;
            this.dgReports.SelectionChanged -= dgReports_SelectionChanged;
            this.btnMarkAll.Click -= btnMarkAll_Click;
            this.btnUnmarkAll.Click -= btnUnmarkAll_Click;
            this.dgCompsInReport.Validated -= dgCompsInReport_Validated;
            this.dgCompsInReport.CellContentClick -= dgCompsInReport_CellContentClick;
        }

        /// <summary>
        /// Server mode shows only public folders, enables search and runs the timer at its designer
        /// interval. File-system mode shows private and public folders, disables search and ticks
        /// once per second. The first idle tick re-enables the search box and Find.
        /// </summary>
        private void frmOldComps_Shown(object sender, System.EventArgs e)
        {
            // Decided once per showing of the form; later connection changes do not switch the
            // mode.
            this.m_eDataConnectionType = m_MobileSyncManager.IsConnectedToServer ? WTDataConnectionType.Server : WTDataConnectionType.FileSystem;

            if (this.m_eDataConnectionType == WTDataConnectionType.Server)
            {
                // Public folder only
                this.folderTree1.FolderTypesToShow = FMFolderType.Public;
                this.btnFind.Enabled = true;
                this.btnClear.Enabled = true;
                this.txtSearch.Enabled = true;
                this.tmrRefreshCompsList.Enabled = true;
            }
            else
            {
                this.txtSearch.Enabled = false;
                this.btnFind.Enabled = false;
                this.btnClear.Enabled = false;
                this.tmrRefreshCompsList.Enabled = true;
                this.tmrRefreshCompsList.Interval = 1000;
                // Only the Private and Public Folder Types are shown in Off Line Mode

                this.folderTree1.FolderTypesToShow = FMFolderType.Private | FMFolderType.Public;
                this.m_strSelectedFolder = "";
            }

            pnlFormsInReport.Text = "Comps included in this report:";

            dgReports.Focus();
        }

        // current selected row
        private void dgReports_SelectionChanged(System.Object sender, System.EventArgs e)
        {
            // Loads the comps of the selected report into dgCompsInReport. An empty file name, or
            // any exception while building the path (for example, no selected folder), ends the
            // method silently. A missing file shows a warning.
            string strFileName = this.GetSelectedReportFile();
            // Commits pending edits on the reports table before the comps list is rebuilt.
            if (this.m_dtReports != null)
                this.m_dtReports.AcceptChanges();

            string strFile="";
            try
            {
                strFile = System.IO.Path.Combine(this.folderTree1.SelectedFolder.FolderPath, strFileName);
            }
            catch { return; }

            if (strFileName == "")
                return;
            else if (!System.IO.File.Exists(strFile))
            {
                AlaMessageBox.Show(this, "Selected report does not exist. If the problem persists, WinTOTAL will automatically refresh its cache shortly." + Environment.NewLine + Environment.NewLine +
                    "If the problem does not go away after refreshing and within a few minutes, you might consider reworking this file and submitting it again to the WinTOTAL Cache.",
                    "WinTOTAL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Parses the whole report from disk each time the selection changes.
            eldefen.Appraisal.Report.alaReport fileReport = new alaReport(strFile);

            this.dgCompsInReport.Rows.Clear();
            string strCheckFormsCB;
            BaseCompInformation CompInfo;

            // Comps of the subject type are skipped; every other type contributes one row per
            // comp.
            foreach (string CompType in fileReport.CompTypes)
            {
                if (CompType == CompManagerType.Sub)
                    continue;
                CompInfo = fileReport.GetCompInformation(CompType);
                foreach (IBaseReportComp oComp in CompInfo.Comps())
                {
                    string strCompAddr = oComp.Address.GetFieldValue();

                    // Placeholder comps whose address contains "No Comp" start unticked; every
                    // other comp starts ticked with the string "1".
                    if (strCompAddr.IndexOf("No Comp") != -1)
                        strCheckFormsCB = "";
                    else
                        strCheckFormsCB = "1";

                    // btnOK_Click reads these cells back by the column names Column1, PropType and
                    // Description.
                    this.dgCompsInReport.Rows.Add(new string[] { 
                                    strCheckFormsCB, 
                                    oComp.PropertyType.ToString(), 
                                    oComp.Address.GetFieldValue()});
                }
            }
        }

        private static Bitmap CreateBitmap(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Color avgBackColor = Color.WhiteSmoke;
                Color avgAlternatingRowBackColor = Color.LightBlue;


                for (int y=0; y<bitmap.Height; y+=2)
                {
                    g.DrawLine(new Pen(new SolidBrush(avgAlternatingRowBackColor)), 0, y, bitmap.Width, y);
                    g.DrawLine(new Pen(new SolidBrush(avgBackColor)), 0, y+1, bitmap.Width, y+1);
                }
            }
            return bitmap;
        }

        #endregion
        #region Search Form
        /// <summary>
        /// Escape is reported as handled and nothing else happens, so base key processing never
        /// sees it. Enter always runs the search, whichever control has focus.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                return true;
            }
            else if (keyData == Keys.Enter)
            {
                this.btnFind_Click(null, System.EventArgs.Empty);
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// First reloads the comps list for the current report, then rejects an empty search. It
        /// stores the text as the saved criteria and applies it as the grid filter, so clearing the
        /// filter has to go through btnClear_Click.
        /// </summary>
        private void btnFind_Click(object sender, System.EventArgs e)
        {
            this.dgReports_SelectionChanged(null, null);
            if (this.txtSearch.Text.Length < 1)
            {
                AlaMessageBox.Show(this, "Please enter a search criteria to execute a search.", "WinTOTAL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            this.m_oCommonSettings.CurrentCriteria = this.txtSearch.Text.ToString();

            // Search the datagrid by first (non-refreshed) data
            this.dgReports.FilterBy = this.txtSearch.Text.ToString();

            this.Cursor = Cursors.Default;
        }

        #endregion




        #region Buttons

        /// <summary>
        /// Empties the search box and sets an empty filter, so every report row is shown again. The
        /// empty text becomes the saved criteria when the form closes.
        /// </summary>
        private void btnClear_Click(System.Object sender, System.EventArgs e)
        {
            this.txtSearch.Text = "";

            // Clear the datagrid
            this.dgReports.FilterBy = this.txtSearch.Text.ToString();
        }


        private void btnMarkAll_Click(System.Object sender, System.EventArgs e)
        {
            MarkAll();
        }

        private void btnUnmarkAll_Click(System.Object sender, System.EventArgs e)
        {
            UnMarkAll();
        }

        /// <summary>
        /// Ticks every row, including "No Comp" placeholders. It then calls Validate so that
        /// validation events run, which can reach dgCompsInReport_Validated.
        /// </summary>
        private void MarkAll()
        {
            foreach (DataGridViewRow oRow in this.dgCompsInReport.Rows)
                if (oRow.Cells[this.Column1.Index].Value == null || oRow.Cells[this.Column1.Index].Value.ToString() != "1")
                    oRow.Cells[this.Column1.Index].Value = "1";
            Validate();
        }

        /// <summary>
        /// Clears every tick. Unlike MarkAll, it does not call Validate.
        /// </summary>
        private void UnMarkAll()
        {
            foreach (DataGridViewRow oRow in this.dgCompsInReport.Rows)
                if (oRow.Cells[this.Column1.Index].Value == null || oRow.Cells[this.Column1.Index].Value.ToString() != "")
                    oRow.Cells[this.Column1.Index].Value = "";
        }
        /// <summary>
        /// Toggles the row's tick whichever cell was clicked: null or any value other than "1"
        /// becomes "1", and "1" becomes "". Clicks on the header row (index -1) and rows whose tick
        /// cell is hidden are ignored.
        /// </summary>
        private void dgCompsInReport_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int nRow = e.RowIndex;
            if (nRow == -1)
                return;

            // Set the "Column1" to be equal and opposite (e.g. the not'ed state as read)
            DataGridViewRow oRow = this.dgCompsInReport.Rows[nRow];
            int nColumnIndex = this.Column1.Index;

            if (oRow.Cells[nColumnIndex].Visible == false)
                return;

            oRow.Cells[nColumnIndex].Value = (oRow.Cells[nColumnIndex].Value == null || oRow.Cells[nColumnIndex].Value.ToString() != "1") ? "1" : "";
            
            this.Validate();
        }

        /// <summary>
        /// Runs only when the AutoRearrangeCompsViewer setting is on. It builds a rearrange form
        /// over a new report created from an empty path and raises its PropertiesArranged event
        /// without pushing to the side-by-side form.
        /// </summary>
        private void dgCompsInReport_Validated(object sender, EventArgs e)
        {
            if (this.m_oCommonSettings.AutoRearrangeCompsViewer)
            {
                frmRearrangeComps oRearrangeComps = new frmRearrangeComps(new alaReport(""));
                oRearrangeComps.PropertiesArranged(false);
            }
        }
        #endregion

        /// <summary>
        /// Header cells (index -1) keep their style. Row 0 is WhiteSmoke, row 1 is pale blue, row 2
        /// is WhiteSmoke again, and so on.
        /// </summary>
        private void dgReports_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (e.RowIndex % 2 == 1)
                {
                    e.CellStyle.BackColor = Color.FromArgb(223, 237, 255);
                }
                else
                {
                    e.CellStyle.BackColor = Color.WhiteSmoke;
                }
            }
        }

        /// <summary>
        /// Ticked rows become "type + DelMarker + address" strings. The report is read from the
        /// selected folder, or from its cached copy if that read throws. Matching comps are marked
        /// selected and collateral zip files are attached. The result is saved under CurrPubDocsDir
        /// and recorded as the application's current file. On this success path DialogResult is not
        /// set before Close.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var listRows = new List<string>();
            foreach ( DataGridViewRow oRow in this.dgCompsInReport.Rows)
                if (oRow.Cells["Column1"].Value != null)
                    if (oRow.Cells["Column1"].Value.ToString() == "1")
                        listRows.Add(oRow.Cells["PropType"].Value + CompManagerType.DelMarker + oRow.Cells["Description"].Value);

            // With nothing ticked, Yes closes with Cancel and No leaves the dialog open.
            if (listRows.Count == 0)
            {
                if (AlaMessageBox.Show(this, "You have selected very few comps in the old report to import. Do you want close without importing comps?", "WinTOTAL", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                return;
            }
            XmlDocument oXmlDoc = null;
            if (this.m_FileCache == null)
                this.m_FileCache = new FileCacheManager(this.m_oSettingsManager);
            // Looked up before the read, because its FileName serves both as the fallback source
            // and as the base name for collateral zips.
            var oCachedFile = this.m_FileCache.GetCachedVersionOfFileIfAny(GetSelectedReportFile());
            try
            {
                // The path is the selected folder, a backslash, and the file name from the
                // selected row.
                oXmlDoc = this.m_FileAdaptor.ReadFileAsXml(this.folderTree1.SelectedFolder.FolderPath + "\\" + GetSelectedReportFile());
                
            }
            catch (Exception x)
            {
                // An empty FileName means there is no cached copy to fall back on, so the first
                // error is reported instead.
                if (oCachedFile.FileName != "")
                {
                    try
                    {
                        oXmlDoc = this.m_FileAdaptor.ReadFileAsXml(oCachedFile.FileName);
                    }
                    catch (Exception x2)
                    {
                        AlaMessageBox.Show(this, "An error occured reading this report from disk:" + Environment.NewLine + x2.Message + Environment.NewLine + Environment.NewLine + "Please repeat your last step. Were you the one who renamed the file? If not, try to replace the sender's copy of the file." + Environment.NewLine + Environment.NewLine + "You can then open it from \"My Computer\", \"Office Space\", the \"Choose Report File\" option, or simply trying this operation again.",
                            "WinTOTAL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Logger.LogWarning(this, x2);
                        return;
                    }
                }
                else
                {
                    AlaMessageBox.Show(this, "An error occured reading this report from disk:" + Environment.NewLine + x.Message + Environment.NewLine + Environment.NewLine + "Please repeat your last step. Were you the one who renamed the file? If not, try to replace the sender's copy of the file." + Environment.NewLine + Environment.NewLine + "You can then open it from \"My Computer\", \"Office Space\", the \"Choose Report File\" option, or simply trying this operation again.",
                        "WinTOTAL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Logger.LogWarning(this, x);
                    return;
                }
            }

            // File has Loaded
            alaReport oReport = new alaReport(oXmlDoc);
            for (int i = 0; i < listRows.Count; i++)
            {
                // A row that matches the subject's Changes to Sales value is renamed to that name.
                if (oReport.IntegratedSubjectPage.ChangeToSales.GetFieldValue() == listRows[i].ToString())
                    listRows[i] = "Changes to Sales";

                // Each ticked row is its comp type, CompManagerType.DelMarker and its address; a row
                // renamed above holds no marker and names no comp, so it is skipped. The address
                // begins 3 characters after the marker's position, so this code assumes the marker
                // is 3 characters long.
                int nMarker = listRows[i].IndexOf(CompManagerType.DelMarker);
                if (nMarker == -1)
                    continue;
                string strPropType = listRows[i].Substring(0, nMarker);
                string strAddr = listRows[i].Substring(nMarker + 3);

                // Only the first comp of that type whose address matches exactly is marked; later
                // comps with the same address stay unselected.
                BaseCompInformation oCompInfo = oReport.GetCompInformation(strPropType);
                foreach (IBaseReportComp oComp in oCompInfo.Comps())
                {
                    if (oComp.Address.GetFieldValue() == strAddr)
                    {
                        oComp.Comp.IsSelected = true;
                        break;
                    }
                }
            }
            // Built from the cached file name. When there is no cached copy, both names become ""
            // and File.Exists fails, so nothing is attached.
            try
            {
                // Get the Auxilary Files too

                string strCollateralFile = oCachedFile.FileName.Replace(".wtx", ".zip");

                // Check for a Collateral File ".zip" (e.g. F01.wtx => F01.zip)
                if (File.Exists(strCollateralFile))
                {
                    // Files go into a temp folder named after the current subject file number.
                    // Every file present in that folder is attached, not only those just
                    // extracted.
                    string strOutputDir = Application.UserAppDataPath + @"\temp\" + this.m_oAppSettings.SubjectInformation.FileNumber;
                    ZipFileOps.ExtractFilesFromZip(strCollateralFile, strOutputDir);
                    foreach (string file in System.IO.Directory.GetFiles(strOutputDir))
                        oReport.AttachmentManager.AttachExistingFile(file, true);
                }
                else
                {
                    strCollateralFile = oCachedFile.FileName.Replace(".wtx", "_extra.zip");

                    // Check for a Collateral File "_extra.zip" (e.g. F01.wtx => F01_extra.zip) - look for a ZIP, because_extra.wtx is used to embed signatures
                    if (File.Exists(strCollateralFile))
                    {
                        string strOutputDir = Application.UserAppDataPath + @"\temp\" + this.m_oAppSettings.SubjectInformation.FileNumber;
                        ZipFileOps.ExtractFilesFromZip(strCollateralFile, strOutputDir);
                        foreach (string file in System.IO.Directory.GetFiles(strOutputDir))
                            oReport.AttachmentManager.AttachExistingFile(file, true);
                    }
                }
            }
            catch (Exception x)
            {
                // Attachment failures are not fatal: the report is still saved below.
                Logger.LogWarning(this, "An error occured getting the related files for a report:", x);
                AlaMessageBox.Show(this, "An error occured getting the related files for the selected comps report: " + Environment.NewLine + x.Message +
                    "." + Environment.NewLine + Environment.NewLine + "No problem - you can manually select the attachment later inside the \"Report Attachments\".",
                    "WinTOTAL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            this.m_oCommonSettings.CurrentCriteria = this.txtSearch.Text;
            // Save returns the path it wrote, and that path becomes both SelectedFile and the
            // application's current file name.
            this.m_strFile = oReport.Save(this.m_oCommonSettings.CurrPubDocsDir, this.m_oCommonSettings.CompsDescription);
            this.m_oAppSettings.ApplicationFileNameWithPath = this.m_strFile;
            this.m_oAppSettings.ReportHasChanged();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Update Reports Form
        #endregion
    }
}
