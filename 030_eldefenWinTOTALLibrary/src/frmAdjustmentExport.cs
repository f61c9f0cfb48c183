using System.ComponentModel;
using System.Windows.Forms;
using eldefen.Common.Library;
using System.Runtime.CompilerServices;

namespace eldefen.WinTOTAL.Library
{
    /// <summary>
    /// Provide a UI for the Adjustment export.
    /// </summary>
    public class frmAdjustmentExport : EldefenForm
    {
        /// <summary>
        /// This form exports adjustments. The two check boxes choose the export targets, the
        /// addenda and the work file.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblHeading;
        /// <summary>
        /// This text box holds the title used for the export.
        /// </summary>
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkExportToAddenda;
        private System.Windows.Forms.CheckBox chkExportToWorkFile;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.GlassButton btnCancel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAdjustmentExport()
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
