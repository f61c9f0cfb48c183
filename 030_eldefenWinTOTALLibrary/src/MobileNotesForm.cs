/*
 * Lists a report's mobile sync files in a grid and, on request, copies one into the report's
 * extract folder and opens the copy with the program Windows associates with its extension.
 * Initialize has to run first: it stores the report, derives the extract folder from it and fills
 * the grid through LoadFiles. LoadFiles puts each file's MobileSyncInfo into its row's Tag. The
 * click and double-click handlers read the source path back from that Tag, wipe and recreate the
 * folder, copy the file under a fixed name and launch the copy through ShellExecuteEx.
 */
using eldefen.Appraisal.Report;
using eldefen.Appraisal.MobileSync;
using eldefen.Appraisal.MobileSync.Data;
using eldefen.Common.Library;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace eldefen.WinTOTAL.Library
{
	public class MobileNotesForm : eldefen.Common.Library.EldefenForm
	{
		/// <summary>
		/// Report whose MobileSyncInfoFiles fill the grid; while it is null LoadFiles only clears
		/// the rows.
		/// </summary>
		alaReport m_Report;
		SettingsManager m_SettingsManager;
		/// <summary>
		/// Extract folder, set by Initialize from the report; both handlers delete it recursively,
		/// recreate it and copy the chosen file into it.
		/// </summary>
		string m_TOCDir;

		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.HeaderPanel pnlMain;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.DataGridView m_MobileFilesDataGridView;
		private eldefen.Common.Controls.GlassButton btnClose;
		private System.Windows.Forms.DataGridViewImageColumn Type;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
		private System.Windows.Forms.DataGridViewTextBoxColumn FileDateTime;
		private System.Windows.Forms.DataGridViewImageColumn Extract;
		private System.Windows.Forms.DataGridViewImageColumn Image;

		public MobileNotesForm()
		{
			InitializeComponent();
		}



		/// <summary>
		/// Managed copy of the Win32 SHELLEXECUTEINFO structure, passed by reference to
		/// ShellExecuteEx. Sequential layout keeps the fields in the order the native call reads
		/// them, and Size must hold Marshal.SizeOf of the struct before the call.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		public struct ShellExecuteInfo
		{
			public int Size;
			public uint Mask;
			public IntPtr hwnd;
			public string Verb;
			public string File;
			public string Parameters;
			public string Directory;
			public uint Show;
			public IntPtr InstApp;
			public IntPtr IDList;
			public string Class;
			public IntPtr hkeyClass;
			public uint HotKey;
			public IntPtr Icon;
			public IntPtr Monitor;
		}



		/// <summary>
		/// Runs the Verb of the given ShellExecuteInfo against its File, the way the shell would
		/// for that file type.
		/// </summary>
		[DllImport("shell32.dll", SetLastError = true)]
		public static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecInfo);



		/// <summary>
		/// Returns null for a path that does not exist, so the caller can fall back to a default
		/// icon instead of getting an exception from ExtractAssociatedIcon.
		/// </summary>
		private Icon GetAssociatedIcon(string filePath)
		{
			if (!File.Exists(filePath))
				return null;

			return Icon.ExtractAssociatedIcon(filePath);
		}



		/// <summary>
		/// Rows are added in the order of MobileSyncInfoFiles. Each row's Tag holds its
		/// MobileSyncInfo, which the click handlers read, so sorting the grid is safe.
		/// </summary>
		private void LoadFiles()
		{
			m_MobileFilesDataGridView.Rows.Clear();

			if (m_Report != null)
			{
				foreach (MobileSyncInfo file in m_Report.MobileSyncInfoFiles)
				{
					string filePath = file.FilePath;

					// Add the row...
					m_MobileFilesDataGridView.Rows.Add();

					// Get the associated icon...
					Icon assocIcon = GetAssociatedIcon(filePath);
					// A missing file shows the generic application icon, and the same bitmap is
					// put into both the Type and Image columns.
					Bitmap typeImage = assocIcon != null ? assocIcon.ToBitmap() : SystemIcons.Application.ToBitmap();

					// Rows.Count - 1 addresses the row just added, because Rows.Add appends at the
					// end.
					m_MobileFilesDataGridView["Type", m_MobileFilesDataGridView.Rows.Count - 1].Value = typeImage;
					m_MobileFilesDataGridView["Image", m_MobileFilesDataGridView.Rows.Count - 1].Value = typeImage;

					// Update the rest of the columns...
					m_MobileFilesDataGridView["ColName", m_MobileFilesDataGridView.Rows.Count - 1].Value = file.Name;
					// A Modified value equal to DateTime.MinValue is shown as an empty cell rather
					// than as a date.
					m_MobileFilesDataGridView["FileDateTime", m_MobileFilesDataGridView.Rows.Count - 1].Value = file.Modified == DateTime.MinValue ? "" : file.Modified.ToString();

					// Determine the tag...
					m_MobileFilesDataGridView.Tag = filePath;
					m_MobileFilesDataGridView.Rows[m_MobileFilesDataGridView.Rows.Count - 1].Tag = file;
				}
			}

		}



		/// <summary>
		/// Replaces the report and extract folder and reloads the grid; calling it again clears the
		/// earlier rows first.
		/// </summary>
		public void Initialize(alaReport report, SettingsManager settingsManager)
		{
			m_Report = report;
			m_SettingsManager = settingsManager;
			m_TOCDir = Settings.FilePath_ReportMobileNoteExtract(report);
			LoadFiles();
		}



		/// <summary>
		/// Acts only on clicks on the Extract column's content; header clicks (RowIndex -1) and
		/// other columns return at once.
		/// </summary>
		private void m_MobileFilesDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			if (e.ColumnIndex == m_MobileFilesDataGridView.Columns["Extract"].Index)
			{
				// The wait cursor is reset on both the normal path and the early return from a
				// failed delete.
				Cursor = Cursors.WaitCursor;

				// Clear folder if existed
				if (Directory.Exists(m_TOCDir))
				{
					try
					{
						Directory.Delete(m_TOCDir, true);
					}
					catch (IOException ex)
					{
						Cursor = Cursors.Default;
						MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				// The folder is wiped and recreated on every extract, so it holds only the latest
				// copy. While a file from an earlier extract is still open the delete fails and
				// the extract stops with a message.
				Directory.CreateDirectory(m_TOCDir);

				string sourcePath = ((MobileSyncInfo)m_MobileFilesDataGridView.Rows[e.RowIndex].Tag).FilePath;
				string targetFilePath = Path.Combine(m_TOCDir, "Notes" + Path.GetExtension(sourcePath));

				targetFilePath = Path.Combine(m_TOCDir, "Notes" + Path.GetExtension(sourcePath));
				// The target name depends on the Name cell. A name starting with
				// "sketchdetaillevel" in any case becomes Sketch plus the source extension, and
				// any other name becomes Notes plus the extension. For example, a row named
				// SketchDetailLevel1 whose source is x.pdf is copied to Sketch.pdf in m_TOCDir.
				if (((string)m_MobileFilesDataGridView["ColName", e.RowIndex].Value).ToLower().StartsWith("notes") == true)
					targetFilePath = Path.Combine(m_TOCDir, "Notes" + Path.GetExtension(sourcePath));
				else if (((string)m_MobileFilesDataGridView["ColName", e.RowIndex].Value).ToLower().StartsWith("sketchdetaillevel") == true)
					targetFilePath = Path.Combine(m_TOCDir, "Sketch" + Path.GetExtension(sourcePath));
				// The program opens the copy in m_TOCDir, never the source file, so edits made
				// there do not reach the synced file.
				File.Copy(sourcePath, targetFilePath, true);

				// Open the extracted file with its associated program...
				ShellExecuteInfo info = new ShellExecuteInfo();
				// SHELLEXECUTEINFO carries its own byte size, and Marshal.SizeOf gives the
				// marshaled size the native side expects.
				info.Size = Marshal.SizeOf(info);
				info.Verb = "open";
				info.File = targetFilePath;
				info.Show = 1;	// SW_SHOWNORMAL
				ShellExecuteEx(ref info);

				Cursor = Cursors.Default;
			}

			return;
		}



		/// <summary>
		/// Runs the same wipe, copy and open sequence as the Extract click, for a double-click on
		/// the content of any column of a data row.
		/// </summary>
		private void m_MobileFilesDataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			Cursor = Cursors.WaitCursor;

			// Clear folder if existed
			if (Directory.Exists(m_TOCDir))
			{
				try
				{
					Directory.Delete(m_TOCDir, true);
				}
				catch (IOException ex)
				{
					Cursor = Cursors.Default;
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			Directory.CreateDirectory(m_TOCDir);

			string sourcePath = ((MobileSyncInfo)m_MobileFilesDataGridView.Rows[e.RowIndex].Tag).FilePath;
			string targetFilePath = Path.Combine(m_TOCDir, "Notes" + Path.GetExtension(sourcePath));

			targetFilePath = Path.Combine(m_TOCDir, "Notes" + Path.GetExtension(sourcePath));
			// Same naming rule as the Extract click: rows whose name starts with
			// "sketchdetaillevel" become Sketch, and all others become Notes.
			if (((string)m_MobileFilesDataGridView["ColName", e.RowIndex].Value).ToLower().StartsWith("notes") == true)
				targetFilePath = Path.Combine(m_TOCDir, "Notes" + Path.GetExtension(sourcePath));
			else if (((string)m_MobileFilesDataGridView["ColName", e.RowIndex].Value).ToLower().StartsWith("sketchdetaillevel") == true)
				targetFilePath = Path.Combine(m_TOCDir, "Sketch" + Path.GetExtension(sourcePath));
			File.Copy(sourcePath, targetFilePath, true);

			// Open the extracted file with its associated program...
			ShellExecuteInfo info = new ShellExecuteInfo();
			info.Size = Marshal.SizeOf(info);
			info.Verb = "open";
			info.File = targetFilePath;
			info.Show = 1;	// SW_SHOWNORMAL
			ShellExecuteEx(ref info);

			Cursor = Cursors.Default;

			return;
		}



		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}



		/// <summary>
		/// Builds a read-only, single-selection grid whose column names (Type, ColName,
		/// FileDateTime, Extract, Image) are the keys LoadFiles and the handlers use to index
		/// cells, and wires both content-click events.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new eldefen.Common.Controls.HeaderPanel();
			this.lblHeading = new System.Windows.Forms.Label();
			this.m_MobileFilesDataGridView = new System.Windows.Forms.DataGridView();
			this.btnClose = new eldefen.Common.Controls.GlassButton();
			this.Type = new System.Windows.Forms.DataGridViewImageColumn();
			this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FileDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Extract = new System.Windows.Forms.DataGridViewImageColumn();
			this.Image = new System.Windows.Forms.DataGridViewImageColumn();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_MobileFilesDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.m_MobileFilesDataGridView);
			this.pnlMain.Controls.Add(this.lblHeading);
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(520, 320);
			this.pnlMain.TabIndex = 0;
			// 
			// lblHeading
			// 
			this.lblHeading.Location = new System.Drawing.Point(12, 8);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(496, 20);
			this.lblHeading.TabIndex = 0;
			this.lblHeading.Text = "Mobile Notes";
			// 
			// m_MobileFilesDataGridView
			// 
			this.m_MobileFilesDataGridView.AllowUserToAddRows = false;
			this.m_MobileFilesDataGridView.AllowUserToDeleteRows = false;
			this.m_MobileFilesDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_MobileFilesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_MobileFilesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.Type,
				this.ColName,
				this.FileDateTime,
				this.Extract,
				this.Image});
			this.m_MobileFilesDataGridView.Location = new System.Drawing.Point(12, 32);
			this.m_MobileFilesDataGridView.MultiSelect = false;
			this.m_MobileFilesDataGridView.Name = "m_MobileFilesDataGridView";
			this.m_MobileFilesDataGridView.ReadOnly = true;
			this.m_MobileFilesDataGridView.RowHeadersVisible = false;
			this.m_MobileFilesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.m_MobileFilesDataGridView.Size = new System.Drawing.Size(496, 240);
			this.m_MobileFilesDataGridView.TabIndex = 1;
			this.m_MobileFilesDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_MobileFilesDataGridView_CellContentClick);
			this.m_MobileFilesDataGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_MobileFilesDataGridView_CellContentDoubleClick);
			// 
			// Type
			// 
			this.Type.HeaderText = "Type";
			this.Type.Name = "Type";
			this.Type.ReadOnly = true;
			this.Type.Width = 40;
			// 
			// ColName
			// 
			this.ColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColName.HeaderText = "Name";
			this.ColName.Name = "ColName";
			this.ColName.ReadOnly = true;
			// 
			// FileDateTime
			// 
			this.FileDateTime.HeaderText = "Date";
			this.FileDateTime.Name = "FileDateTime";
			this.FileDateTime.ReadOnly = true;
			this.FileDateTime.Width = 130;
			// 
			// Extract
			// 
			this.Extract.HeaderText = "Extract";
			this.Extract.Name = "Extract";
			this.Extract.ReadOnly = true;
			this.Extract.ToolTipText = "Extract";
			this.Extract.Width = 50;
			// 
			// Image
			// 
			this.Image.HeaderText = "";
			this.Image.Name = "Image";
			this.Image.ReadOnly = true;
			this.Image.Width = 30;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(424, 284);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(84, 24);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			// 
			// MobileNotesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 320);
			this.Controls.Add(this.pnlMain);
			this.MinimizeBox = false;
			this.Name = "MobileNotesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mobile Notes";
			((System.ComponentModel.ISupportInitialize)(this.m_MobileFilesDataGridView)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
