using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.WinTOTAL.Controls;

namespace eldefen.WinTOTAL.Library
{
    /// <summary>
    /// One form handles both saving and loading adjustment sets. m_bSaveMode picks the height and
    /// caption.
    /// </summary>
    public class frmAdjustmentDlg : EldefenForm
    {
        /// <summary>
        /// SAVE_HEIGHT and LOAD_HEIGHT are form heights in pixels. The save layout is 54 pixels
        /// taller, 395 against 341.
        /// </summary>
        const int SAVE_HEIGHT = 395;
        const string SAVE_CAPTION = "Save Adjustment Set";
        const int LOAD_HEIGHT = 341;
        const string LOAD_CAPTION = "Load Adjustment Set";
        
        /// <summary>
        /// This is false by default, so the parameterless constructor leaves the form in load mode.
        /// </summary>
        private Boolean m_bSaveMode = false;
        private string SAVE_ADJUSTMENT_SET_TEXT;
        private string LOAD_ADJUSTMENT_SET_TEXT;

        private eldefen.Appraisal.Report.alaReport m_Report;
        /// <summary>
        /// m_strUserFolder and m_strCurUserFolder are kept as separate folder paths for use with
        /// shared and user-owned sets.
        /// </summary>
        private string m_strUserFolder;
        private string m_strCurUserFolder;
        private string m_strSelectedAdjustmentFile;
        /// <summary>
        /// This holds the indexes of grid rows that were edited.
        /// </summary>
        private System.Collections.Generic.List<int> m_lstRowsChanged;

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

        /// <summary>
        /// The parameterless constructor takes no report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAdjustmentDlg()
        {
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="a_Report">The current report.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAdjustmentDlg(eldefen.Appraisal.Report.alaReport a_Report, Boolean bSaveMode)
        {
        }

        /// <summary>
        /// Handles the form Load event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmAdjustmentDlg_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Determines if the adjustment set file is owned by the logged-in user.
        /// </summary>
        /// <param name="strFile">The adjustment set file name.</param>
        /// <returns>True if the owner is the logged-on user, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean OwnedByCurUser(String strFile)
        {
            // Ownership decides whether the current user may change or delete a set.
            return false;
        }

        /// <summary>
        /// Loads the data in the grid view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGrid()
        {
        }

        /// <summary>
        /// Handles the Button Click event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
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
            // The return value is inverted: true means the move or copy failed. bShare picks move
            // when true and copy when false.
            return false;
        }

        /// <summary>
        /// Sets filename and dialog results.
        /// </summary>
        /// <param name="sender">Standard parameters.</param>
        /// <param name="e">Standard parameters.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgAdjustments_CellContentClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Gets the redundancy file.
        /// </summary>
        /// <returns>The redundancy file.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetRedundancyFile()
        {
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
        /// This returns the file picked in the dialog. Read it only after the dialog result shows a
        /// selection.
        /// </summary>
        public string SelectedAdjustmentFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This follows the grid selection so that the chosen file stays current.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgAdjustments_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }

        #endregion
    }
}
