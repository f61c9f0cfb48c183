using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using System.Runtime.CompilerServices;

namespace eldefen.WinTOTAL.Library
{
    /// <summary>
    /// This form edits an auto adjuster item's standard and UAD tables, and can switch and copy
    /// between them.
    /// </summary>
    public class frmAutoAdjusterTable : EldefenForm
    {
        eldefen.Appraisal.Report.AutoAdjusterItem m_oItem;
        eldefen.Appraisal.Report.alaReport m_oReport;
        string m_strFieldName;
        /// <summary>
        /// These lists hold matching description and adjustment text boxes. The same index must
        /// refer to the same row in both.
        /// </summary>
        List<TextBox> m_txtDesc;
        List<TextBox> m_txtAdj;
        /// <summary>
        /// EXPANDED_WIDTH and COLLAPSED_WIDTH are the two form widths used by ToggleDialogMode.
        /// </summary>
        int EXPANDED_WIDTH;
        int COLLAPSED_WIDTH;
        SplashScreen m_splshSmartAdjustTable;
        Boolean m_bShowSmartAdjustTableSplash;
        /// <summary>
        /// This is true when the report's form is a UAD major form.
        /// </summary>
        Boolean m_bUADMajorForm = false;
        /// <summary>
        /// This is set for a non-UAD form whose field has a UAD equivalent, which enables the
        /// conversion buttons.
        /// </summary>
        Boolean m_bNonUADMajorWithUADEquivilent = false;

        /// <summary>
        /// m_ctlUADTable and m_ctlTable hold the UAD and non-UAD table editors that the copy and
        /// convert actions read from.
        /// </summary>
        ctlTableConfig m_ctlUADTable;
        ctlTableConfig m_ctlTable;

        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.GlassButton btnOK;
        private ctlTableConfig ctlTableConfig1;
        private ctlTableConfig ctlTableConfig2;
        private System.Windows.Forms.CheckBox chkAutoSwitchTables;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnUAD2Non;
        private System.Windows.Forms.Button btnNon2UAD;
        private System.Windows.Forms.Label lblTable1Desc;
        private System.Windows.Forms.Button btnHelp;
        private eldefen.Common.Controls.GlassButton cmdNon2UAD;
        private eldefen.Common.Controls.GlassButton cmdUAD2Non;
        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private System.Windows.Forms.Button btnCopyTable;
        private System.Windows.Forms.Label lblCopyTable;
        private System.Windows.Forms.Button btnCopyUADTable;
        private System.Windows.Forms.Label lblCopyUADTable;
        private System.Windows.Forms.Label lblTable2Desc;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.LinkLabel lblExpandCollapse;
        private System.Windows.Forms.ToolTip toolTip1;
        private eldefen.Common.Controls.GlassButton btnExpandCollapse;

        /// <summary>
        /// Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAutoAdjusterTable(eldefen.Appraisal.Report.alaReport oReport, eldefen.Appraisal.Report.AutoAdjusterItem oItem,
            String strFieldName, Boolean bShowSmartAdjustTableSplash)
        {
        }

        /// <summary>
        /// Builds a table for the relevant UAD/Non-UAD table, with the appropriate
        /// default settings.
        /// </summary>
        /// <param name="strFieldName">The field name being evaluated.</param>
        /// <param name="oUADField">The UADField object for the field.</param>
        /// <param name="bUAD">True if this is UAD form.</param>
        /// <returns>The AdjTable object with the relevant default settings.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private eldefen.Appraisal.Report.AutoAdjusterItem.AdjTable PopulateDefaultTable(String strFieldName,
            eldefen.Appraisal.Report.UADField oUADField, Boolean bUAD)
        {
            // bUAD chooses which default set is built for strFieldName. oUADField describes the
            // field.
            return null;
        }

        /// <summary>
        /// This shows the splash screen only when bShowSmartAdjustTableSplash was passed as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSmartAdjustTableSplash()
        {
        }

        /// <summary>
        /// Handles the form Load event.
        /// </summary>
        /// <param name="sender">The object that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmAutoAdjusterTable_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Save current tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveTables()
        {
        }

        /// <summary>
        /// Handles the btnOk_Click event.
        /// </summary>
        /// <param name="sender">The object that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// UAD-Lement conversions.  Whenever a non-UAD table is being used for a UAD
        /// field that has a corresponding UAD-Lement equivalent, an option is provided to
        /// switch the table to the UAD-Lement.  This is primarily the case for abbreviations
        /// only (i.e. all tables with '-abbr' will have a corresponding '-lmt' table).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void btnNon2UAD_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// UAD-Lement conversions.  Whenever a UAD-Lement table is being used, an 
        /// option is exposed to revert to the non-UAD Table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void btnUAD2Non_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Converts UAD-Lement comments to non-UAD comments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UAD2Non(int nIndex)
        {
        }

        /// <summary>
        /// Converts non-UAD comments to UAD-lement comments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Non2UAD(int nIndex)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdUAD2Non_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdNon2UAD_Click(object sender, EventArgs e)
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
        /// Handles the Help button click event.
        /// </summary>
        /// <param name="sender">The object that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This runs after closing, so cleanup here cannot cancel the close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmAutoAdjusterTable_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Toggles the right panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleDialogMode()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lblExpandCollapse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// The copy buttons copy one table's settings into the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCopyUADTable_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCopyTable_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnExpandCollapse_Click(object sender, EventArgs e)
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
