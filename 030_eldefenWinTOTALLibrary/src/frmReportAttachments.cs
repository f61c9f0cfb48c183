/*
 * Lists the files attached to a report, lets the user open one through the Windows shell, and lets
 * them add more. On load, every attachment whose file no longer exists is removed from the report,
 * which sets HasChanges, as does adding a file. Each attachment descriptor is a string array:
 * index 2 is the full path, stored in the row Tag, and indexes 0 and 1 fill the name and size
 * columns. Win32.SHGetFileInfo provides the small shell icon shown for each file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using eldefen.Appraisal.Report;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
	/// <summary>
	/// Summary description for frmReportAttachments.
	/// </summary>
	public partial class frmReportAttachments : EldefenForm
	{
        private SettingsManager m_oSettingsManager;
        private alaReport m_oReport;
        private string m_strTOCDirectory;

        /// <summary>
        /// Set by removing a missing attachment in LoadFiles or by adding a file; it is never
        /// reset.
        /// </summary>
        private bool m_bChanged = false;

        private System.Windows.Forms.DataGridViewImageColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileDateTime;
        private System.Windows.Forms.DataGridViewImageColumn Extract;
        private System.Windows.Forms.DataGridViewImageColumn Image;


        /// <summary>
        /// Managed mirror of the shell's SHELLEXECUTEINFO structure. Sequential layout means the
        /// field order must match the native structure.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ShellExecuteInfo
        {
            public int Size;
            public uint Mask;
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.LPTStr)] public string Verb;
            [MarshalAs(UnmanagedType.LPTStr)] public string File;
            [MarshalAs(UnmanagedType.LPTStr)] public string Parameters;
            [MarshalAs(UnmanagedType.LPTStr)] public string Directory;
            public uint Show;
            public IntPtr InstApp;
            public IntPtr IDList;
            [MarshalAs(UnmanagedType.LPTStr)] public string Class;
            public IntPtr hkeyClass;
            public uint HotKey;
            public IntPtr Icon;
            public IntPtr Monitor;
        }

        [DllImport("shell32.dll", EntryPoint = "ShellExecuteEx", SetLastError = true)]
        public static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecInfo);

        /// <summary>
        /// Shows the launched window normally.
        /// </summary>
        public const uint SW_NORMAL = 0x00000001;


        public bool HasChanges
        {
            get { return m_bChanged; }
        }
        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel pnlMain;
        private eldefen.Common.Controls.GlassButton btnClose;
        private eldefen.Common.Controls.GlassButton btnAdd;
        private DataGridView dgReportAttachments;
        private TXTextControl.TextControl txText;
        private Label lblSigned;
        private Label lblHeading;
        /// <summary>
        /// Attachments are checked and listed during construction, so the report must already have
        /// its attachment manager.
        /// </summary>
        public frmReportAttachments(alaReport oReport, SettingsManager oSettingsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.m_oSettingsManager = oSettingsManager;
            this.m_oReport = oReport;
            this.m_strTOCDirectory = this.m_oSettingsManager.CommonSettings.TOCDir;
            this.LoadFiles();
        }

        /// <summary>
        /// Missing files are removed first, so the display loop lists only attachments whose files
        /// exist at that moment. The open and tooltip images are loaded with Image.FromFile, and
        /// the open icon's relative path is resolved against the current working directory.
        /// </summary>
        private void LoadFiles()
        {

            // Remove all files not updated
            foreach (string[] strValues in this.m_oReport.AttachmentManager.AttachmentsDescriptor)
            {
                if (System.IO.File.Exists(strValues[2]) == false)
                {
                    m_bChanged = true;
                    
                    this.m_oReport.AttachmentManager.RemoveAttachment(strValues[2]);
                }
            }
            
            // Display updated list of files
            foreach (string[] strValues in this.m_oReport.AttachmentManager.AttachmentsDescriptor)
            {
                int nNewRow = this.dgReportAttachments.Rows.Add(new object[] { GetAssociatedIcon(strValues[2]), strValues[0], strValues[1], System.IO.File.GetLastWriteTime(strValues[2]), System.Drawing.Image.FromFile(@"Resources/icons/luxIcon_1616_FolderOpen.png"), System.Drawing.Image.FromFile(this.m_oSettingsManager.CommonSettings.ToolTipIconPath) });
                this.dgReportAttachments.Rows[nNewRow].Tag = strValues[2];
            }

            // Column 3 holds the last-write time, which is fitted to its contents.
            dgReportAttachments.AutoResizeColumn(3, DataGridViewAutoSizeColumnMode.AllCells);
        }

        /// <summary>
        /// Passing SHGFI_ICON and SHGFI_SMALLICON together (0x101) asks the shell for the small
        /// icon that matches the file type. The returned handle is then wrapped as an Icon.
        /// </summary>
        private Icon GetAssociatedIcon(string strFilePath)
        {
            SHFILEINFO shinfo = new SHFILEINFO();

            Win32.SHGetFileInfo(strFilePath, 0, ref shinfo, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON);

            return Icon.FromHandle(shinfo.hIcon);
        }

        /// <summary>
        /// Uses integer division before Floor, so 1536 bytes gives "1 KB", and exactly 1024 bytes
        /// still gives "1024 bytes".
        /// </summary>
        private string GetFileSizeText( long lFileSize )
        {
            string strFileSize;

			// Setup the File size Display
			if(lFileSize > 1024)
				strFileSize = Math.Floor((double)(lFileSize / 1024)) + " KB";
			else
				strFileSize = lFileSize + " bytes";

            return strFileSize;
        }



        
        private void dgReportAttachments_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.dgReportAttachments_CellContentClick(sender, e);
        }

        private void dgReportAttachments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewImageCell oButton;
            // Only the open icon column opens a file. The path is read
            // from the row's Tag, so rows must have it set.
            if (e.ColumnIndex != Extract.Index || e.RowIndex < 0)
                return;
            // Only image cells open a file; any other cell type ends the method.
            if (this.dgReportAttachments[e.ColumnIndex, e.RowIndex].GetType() == typeof(DataGridViewImageCell))
                oButton = (DataGridViewImageCell)this.dgReportAttachments[e.ColumnIndex, e.RowIndex];
            else
                return;

            // Execute the Filename
            try
            {
                
                ShellExecuteInfo ShExInfo = new ShellExecuteInfo();
                
                // The structure's Size field must hold its marshalled size before the call, or the
                // shell rejects the request.
                ShExInfo.Size = Marshal.SizeOf(ShExInfo);
                ShExInfo.Show = SW_NORMAL;
                ShExInfo.hwnd = IntPtr.Zero;
                ShExInfo.Verb = "open";
                // Opens the path stored in the row Tag with the "open" verb, so the file's
                // associated program starts.
                ShExInfo.File = (string)this.dgReportAttachments.Rows[e.RowIndex].Tag;

                ShellExecuteEx(ref ShExInfo);
            }
            catch ( System.Exception x)
            {
                Logger.LogWarning( "Error showing attachment", x);
                AlaMessageBox.Show(this, "System error: " + x.Message + ".", "Attachment Manager Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgReportAttachments_SelectionChanged(object sender, System.EventArgs e)
        {
            return;
        }







        /// <summary>
        /// Only checks row indexes below Rows.Count − 2. With 4 rows, nRowCount is 2 and only rows
        /// 0 and 1 are checked. When a row's file is missing, its removal is deferred with
        /// BeginInvoke until the validation event has returned, and the delegate first checks that
        /// the row is still in a grid.
        /// </summary>
        private void dgReportAttachments_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
			// Row Count is -1, Index is Zero Based
            int nRowCount = this.dgReportAttachments.Rows.Count-2;
			// Index is - 1 (For files) to Row Count
            int nRowIndex = e.RowIndex;

            if ( nRowCount < 0 ||  nRowIndex > nRowCount - 1)
                return;

            if (!System.IO.File.Exists((string)this.dgReportAttachments.Rows[nRowIndex].Tag))
            {
                DataGridViewRow oRow = this.dgReportAttachments.Rows[nRowIndex];
                this.BeginInvoke(new MethodInvoker(delegate { if (oRow.DataGridView != null) this.dgReportAttachments.Rows.Remove(oRow); }));
                AlaMessageBox.Show(this, "File not found - file not attached.", "Attachments Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return;
        }

        /// <summary>
        /// Cancelling the file dialog changes nothing. An accepted file is attached and then read
        /// back from the attachment manager, so the new row uses the same descriptor layout as
        /// LoadFiles.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            alaAttachmentOpenFileDialog oOpenFileDialog = new alaAttachmentOpenFileDialog();
            if (oOpenFileDialog.ShowDialog(this) == DialogResult.OK)
            {
            	m_bChanged = true;

				// Attach the file and save it to the report
				m_oReport.AttachmentManager.AttachExistingFile( oOpenFileDialog.SelectedFile );
            
                string[] lstrAttachment = this.m_oReport.AttachmentManager.GetAttachment( oOpenFileDialog.SelectedFile );
                int nNewRow = this.dgReportAttachments.Rows.Add(new object[] { GetAssociatedIcon(lstrAttachment[2]), lstrAttachment[0], lstrAttachment[1], System.IO.File.GetLastWriteTime(lstrAttachment[2]), System.Drawing.Image.FromFile(@"Resources/icons/luxIcon_1616_FolderOpen.png"), System.Drawing.Image.FromFile(this.m_oSettingsManager.CommonSettings.ToolTipIconPath) });
                this.dgReportAttachments.Rows[nNewRow].Tag = lstrAttachment[2];
            }
        }

        private void txText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter; marking it handled keeps it out of the text control.
            if (e.KeyChar == 13)
                e.Handled = true;
            else
                return;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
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
        #region Win Form Designer
        #endregion
    }

    /// <summary>
    /// Small wrapper for the shell's SHGetFileInfo. SHGFI_ICON (0x100) requests an icon handle, and
    /// SHGFI_SMALLICON (0x1) selects the small size.
    /// </summary>
    internal class Win32
    {
        public const uint SHGFI_ICON = 0x100;
        public const uint SHGFI_LARGEICON = 0x0;
        public const uint SHGFI_SMALLICON = 0x1;

        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
    }
}
