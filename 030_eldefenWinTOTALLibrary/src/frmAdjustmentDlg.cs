/*
 * Saves the report's auto-adjuster items as a named XML adjustment set, or picks a set to apply to
 * the report, depending on the save-mode flag passed to the constructor. On Load it takes the
 * shared adjustment-set folder, ensures a subfolder named after Environment.UserName exists within
 * it, and fills the grid. Each grid row keeps the set's full path in its Tag. Grid clicks and
 * selection changes write that path into m_strSelectedAdjustmentFile, which OK then saves under,
 * moves to the shared folder, or applies. Only the set's owner can delete it from the grid, and
 * the chosen path stays readable through SelectedAdjustmentFile after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.WinTOTAL.Controls;

namespace eldefen.WinTOTAL.Library
{
    public class frmAdjustmentDlg : EldefenForm
    {
        /// <summary>
        /// The form height for each mode is assigned after InitializeComponent, overriding the
        /// designer's ClientSize height. Save mode is 54 pixels taller (395 against 341) to make
        /// room for the name box and the share check box.
        /// </summary>
        const int SAVE_HEIGHT = 395;
        const string SAVE_CAPTION = "Save Adjustment Set";
        const int LOAD_HEIGHT = 341;
        const string LOAD_CAPTION = "Load Adjustment Set";
        
        /// <summary>
        /// False unless the two-argument constructor passes true, so the parameterless form opens
        /// in load mode.
        /// </summary>
        private Boolean m_bSaveMode = false;
        /// <summary>
        /// Named like constants, but these are instance fields filled in frmAdjustmentDlg_Load.
        /// </summary>
        private string SAVE_ADJUSTMENT_SET_TEXT;
        private string LOAD_ADJUSTMENT_SET_TEXT;

        /// <summary>
        /// Null when the parameterless constructor is used; btnOK_Click checks this before applying
        /// a set.
        /// </summary>
        private eldefen.Appraisal.Report.alaReport m_Report;
        /// <summary>
        /// The shared folder holds shared sets directly. m_strCurUserFolder is the current user's
        /// subfolder inside it.
        /// </summary>
        private string m_strUserFolder;
        private string m_strCurUserFolder;
        /// <summary>
        /// Full path of the chosen set, taken from a row's Tag. It is null when the grid is empty
        /// or after LoadGrid clears it.
        /// </summary>
        private string m_strSelectedAdjustmentFile;
        private System.Collections.Generic.List<int> m_lstRowsChanged;
        /// <summary>The picture of the delete column's cells: a red cross.</summary>
        private System.Drawing.Bitmap m_imgDelete = MakeDeleteImage();

        /// <summary>
        /// Draws two 2-pixel Firebrick diagonals on a 12×12 bitmap: (2,2) to (9,9) and (9,2) to
        /// (2,9), crossing at the centre.
        /// </summary>
        private static System.Drawing.Bitmap MakeDeleteImage()
        {
            // A new Bitmap of this size is 32-bit ARGB with every pixel transparent, so only the
            // cross shows in the cell.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(12, 12);
            // The Graphics and Pen are disposed before the return so drawing is complete. The
            // bitmap itself is returned undisposed and is owned by the field.
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Firebrick, 2))
            {
                g.DrawLine(pen, 2, 2, 9, 9);
                g.DrawLine(pen, 9, 2, 2, 9);
            }
            return bmp;
        }

        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel pnlSaveAddenda;
        private eldefen.WinTOTAL.Controls.alaDataGridView dgAdjustments;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colShared;
        private System.Windows.Forms.DataGridViewImageColumn colDelete2;
        private System.Windows.Forms.TextBox txtSaveAdjustmentName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblHelpText;
        private System.Windows.Forms.ListBox listBox1;
        private eldefen.Common.Controls.alaCheckBox chkShareSet;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.GlassButton btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAdjustmentDlg()
        {
            // Height is set after InitializeComponent because the designer's ClientSize assignment
            // would otherwise replace it.
            InitializeComponent();
            Height = LOAD_HEIGHT;
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="a_Report">The current report.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAdjustmentDlg(eldefen.Appraisal.Report.alaReport a_Report, Boolean bSaveMode)
        {
            m_Report = a_Report;
            m_bSaveMode = bSaveMode;
            InitializeComponent();
            // For example, bSaveMode true gives a height of 395, and false gives 341.
            Height = m_bSaveMode ? SAVE_HEIGHT : LOAD_HEIGHT;
        }

        /// <summary>
        /// Handles the form Load event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmAdjustmentDlg_Load(object sender, EventArgs e)
        {
            // Shared sets lie in the adjustment set folder, each user's own in a folder of the user's name within it.
            m_strUserFolder = ReportLibrary.Engines.Rendering.ReportPageView.AdjustmentSetDirectory;
            // For a user named "ann", sets are kept in <adjustment folder>\ann.
            m_strCurUserFolder = Path.Combine(m_strUserFolder, Environment.UserName);
            // CreateDirectory does nothing if the folder exists and also creates any missing
            // parent folders, so the Directory.GetFiles calls in LoadGrid find both folders.
            Directory.CreateDirectory(m_strCurUserFolder);
            m_lstRowsChanged = new List<int>();
            SAVE_ADJUSTMENT_SET_TEXT = "Name the adjustment set to save the report's adjustments under. A shared set is seen by every user.";
            LOAD_ADJUSTMENT_SET_TEXT = "Pick the adjustment set to apply to the report's comparables.";
            // The chained assignment gives the form caption and the panel header the same mode
            // caption.
            Text = pnlSaveAddenda.Text = m_bSaveMode ? SAVE_CAPTION : LOAD_CAPTION;
            lblHelpText.Text = m_bSaveMode ? SAVE_ADJUSTMENT_SET_TEXT : LOAD_ADJUSTMENT_SET_TEXT;
            // The name box, its label and the share check box are shown only in save mode.
            txtSaveAdjustmentName.Visible = label5.Visible = chkShareSet.Visible = m_bSaveMode;
            // LoadGrid must follow the folder assignments above, since it lists files from both
            // folders.
            LoadGrid();
        }

        /// <summary>
        /// Determines if the adjustment set file is owned by the logged-in user.
        /// </summary>
        /// <param name="strFile">The adjustment set file name.</param>
        /// <returns>True if the owner is the logged-on user, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean OwnedByCurUser(String strFile)
        {
            // Ownership is the owner name stored in the set file, compared with the login name
            // ignoring case, so user names that differ only in letter case match.
            return string.Equals(eldefen.Appraisal.Report.AutoAdjusterItem.GetSetOwner(strFile), Environment.UserName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads the data in the grid view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGrid()
        {
            // The selected path is cleared along with the rows, so a set that has just been
            // deleted cannot stay selected.
            dgAdjustments.Rows.Clear();
            m_strSelectedAdjustmentFile = null;
            // The user's own sets are listed first, then the shared ones. GetFiles searches only
            // the top folder, so the user subfolder's files are not listed a second time under the
            // shared folder.
            foreach (string strFolder in new[] { m_strCurUserFolder, m_strUserFolder })
            {
                foreach (string strFile in Directory.GetFiles(strFolder, "*.xml"))
                {
                    // The values fill the four columns in order: name without ".xml", owner, a
                    // Shared flag that is true only for files from the shared folder, and the
                    // delete cross.
                    int nRow = dgAdjustments.Rows.Add(Path.GetFileNameWithoutExtension(strFile),
                        eldefen.Appraisal.Report.AutoAdjusterItem.GetSetOwner(strFile), strFolder == m_strUserFolder, m_imgDelete);
                    // The Tag is assigned after Add, so a selection event raised while the row is
                    // added still sees a null Tag.
                    dgAdjustments.Rows[nRow].Tag = strFile;
                }
            }
            // Set after the loop, once every Tag exists. With no *.xml files the path stays null,
            // and OK in load mode then returns without closing.
            if (dgAdjustments.Rows.Count > 0)
                m_strSelectedAdjustmentFile = (string)dgAdjustments.Rows[0].Tag;
        }

        /// <summary>
        /// Handles the Button Click event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_bSaveMode)
            {
                string strName = txtSaveAdjustmentName.Text.Trim();
                // An empty name, or one holding any character Path.GetInvalidFileNameChars lists
                // (for example "a/b"), keeps the dialog open.
                if (strName.Length == 0 || strName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    MessageBox.Show(this, "Type a name for the adjustment set.", SAVE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A name of "Kitchen" is saved as <user folder>\Kitchen.xml; reusing a name reuses
                // the same path.
                string strFile = Path.Combine(m_strCurUserFolder, strName + ".xml");
                // The set is always written to the user's own folder first, with the login name
                // recorded as its owner.
                eldefen.Appraisal.Report.AutoAdjusterItem.SaveSet(strFile, m_Report.AutoAdjusterItems, Environment.UserName);
                // MoveFile returns true on failure. After a failed share the dialog stays open and
                // the set remains in the user's folder.
                if (chkShareSet.Checked && MoveFile(strFile, true))
                    return;
                // After a successful share the file is in the shared folder, so the selected path
                // points there instead.
                m_strSelectedAdjustmentFile = chkShareSet.Checked ? Path.Combine(m_strUserFolder, strName + ".xml") : strFile;
            }
            else
            {
                // No set chosen: the dialog stays open.
                if (m_strSelectedAdjustmentFile == null)
                    return;
                // The set chosen is applied to the report's comparables.
                if (m_Report != null)
                    m_Report.ApplyAdjustmentSet(m_strSelectedAdjustmentFile);
            }
            // Reached only in save mode after a successful write, or in load mode once a set is
            // chosen. Without a report the set is not applied, but the caller can still read
            // SelectedAdjustmentFile.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Moves the selected file from the sourec folder to the adjustment directory.
        /// </summary>
        /// <param name="strSourceFile">The source file to move.</param>
        /// <param name="bShare">True the move file, false to copy it.</param>
        /// <returns>True if unable to move of copy the file, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean MoveFile(string strSourceFile, Boolean bShare)
        {
            // The target keeps the source's file name, for example <shared folder>\Kitchen.xml.
            string strTarget = Path.Combine(m_strUserFolder, Path.GetFileName(strSourceFile));
            try
            {
                if (bShare)
                {
                    // File.Move throws if the destination exists, so an existing shared set with
                    // the same name is deleted first and then replaced.
                    if (File.Exists(strTarget))
                        File.Delete(strTarget);
                    File.Move(strSourceFile, strTarget);
                }
                else
                    File.Copy(strSourceFile, strTarget, true);
                // Note the inverted result: false means success.
                return false;
            }
            catch (IOException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
        }

        /// <summary>
        /// Sets filename and dialog results.
        /// </summary>
        /// <param name="sender">Standard parameters.</param>
        /// <param name="e">Standard parameters.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgAdjustments_CellContentClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Clicks on the column header row report index -1 and are ignored.
            if (e.RowIndex < 0)
                return;
            string strFile = (string)dgAdjustments.Rows[e.RowIndex].Tag;
            // Clicking the delete cross never changes the selection, whether or not the set is
            // deleted.
            if (e.ColumnIndex == colDelete2.Index)
            {
                // Only the owner deletes a set.
                if (OwnedByCurUser(strFile) && MessageBox.Show(this, "Delete the adjustment set \"" + Path.GetFileNameWithoutExtension(strFile) + "\"?",
                        Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    File.Delete(strFile);
                    // Rebuilding the grid drops the deleted row and resets the selection to the
                    // first remaining set.
                    LoadGrid();
                }
                return;
            }
            m_strSelectedAdjustmentFile = strFile;
        }

        /// <summary>
        /// Gets the redundancy file.
        /// </summary>
        /// <returns>The redundancy file.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetRedundancyFile()
        {
            // Returns null.
            return null;
        }

        /// <summary>
        /// Called when the Help button is clicked.
        /// </summary>
        /// <param name="sender">Standard parameters.</param>
        /// <param name="e">Standard parameters.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Read-only; callers read it after the dialog closes, and it is null when no set was
        /// chosen.
        /// </summary>
        public string SelectedAdjustmentFile
        {
            get
            {
                return m_strSelectedAdjustmentFile;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgAdjustments_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null while the rows are being cleared, and the handler does nothing
            // then.
            if (dgAdjustments.CurrentRow == null)
                return;
            m_strSelectedAdjustmentFile = (string)dgAdjustments.CurrentRow.Tag;
            // In save mode, choosing a row copies its name into the name box, so OK saves under
            // that name in the user's own folder.
            if (m_bSaveMode)
                txtSaveAdjustmentName.Text = (string)dgAdjustments.CurrentRow.Cells[0].Value;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base call always runs last.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSaveAddenda = new eldefen.Common.Controls.HeaderPanel();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.dgAdjustments = new eldefen.WinTOTAL.Controls.alaDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShared = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDelete2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSaveAdjustmentName = new System.Windows.Forms.TextBox();
            this.chkShareSet = new eldefen.Common.Controls.alaCheckBox();
            this.btnOK = new eldefen.Common.Controls.GlassButton();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.pnlSaveAddenda.SuspendLayout();
            this.SuspendLayout();
            this.lblHelpText.Location = new System.Drawing.Point(8, 34);
            this.lblHelpText.Size = new System.Drawing.Size(380, 36);
            this.lblHelpText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblHelpText.Name = "lblHelpText";
            this.Column1.HeaderText = "Adjustment Set";
            this.Column1.Width = 160;
            this.Column2.HeaderText = "Owner";
            this.Column2.Width = 100;
            this.colShared.HeaderText = "Shared";
            this.colShared.Width = 55;
            this.colDelete2.HeaderText = "";
            this.colDelete2.Width = 30;
            this.dgAdjustments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column1, this.Column2, this.colShared, this.colDelete2 });
            this.dgAdjustments.AllowUserToAddRows = false;
            this.dgAdjustments.AllowUserToDeleteRows = false;
            this.dgAdjustments.ReadOnly = true;
            this.dgAdjustments.MultiSelect = false;
            this.dgAdjustments.RowHeadersVisible = false;
            this.dgAdjustments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAdjustments.Location = new System.Drawing.Point(8, 74);
            this.dgAdjustments.Size = new System.Drawing.Size(380, 170);
            this.dgAdjustments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgAdjustments.Name = "dgAdjustments";
            this.dgAdjustments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAdjustments_CellContentClick);
            this.dgAdjustments.SelectionChanged += new System.EventHandler(this.dgAdjustments_SelectionChanged);
            this.label5.Location = new System.Drawing.Point(8, 258);
            this.label5.Size = new System.Drawing.Size(50, 20);
            this.label5.Text = "Name:";
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSaveAdjustmentName.Location = new System.Drawing.Point(60, 256);
            this.txtSaveAdjustmentName.Size = new System.Drawing.Size(328, 20);
            this.txtSaveAdjustmentName.Name = "txtSaveAdjustmentName";
            this.chkShareSet.Location = new System.Drawing.Point(60, 282);
            this.chkShareSet.Size = new System.Drawing.Size(200, 20);
            this.chkShareSet.Text = "Share this set with other users";
            this.chkShareSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkShareSet.Name = "chkShareSet";
            this.pnlSaveAddenda.Controls.Add(this.lblHelpText);
            this.pnlSaveAddenda.Controls.Add(this.dgAdjustments);
            this.pnlSaveAddenda.Controls.Add(this.label5);
            this.pnlSaveAddenda.Controls.Add(this.txtSaveAdjustmentName);
            this.pnlSaveAddenda.Controls.Add(this.chkShareSet);
            this.pnlSaveAddenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaveAddenda.HeaderHeight = 28;
            this.pnlSaveAddenda.Name = "pnlSaveAddenda";
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(232, 270);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(313, 270);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pnlSaveAddenda.Controls.Add(this.btnOK);
            this.pnlSaveAddenda.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(396, 302);
            this.Controls.Add(this.pnlSaveAddenda);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "frmAdjustmentDlg";
            this.Load += new System.EventHandler(this.frmAdjustmentDlg_Load);
            this.pnlSaveAddenda.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
