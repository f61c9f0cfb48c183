/*
 * Small dialog that asks for a form name. OK accepts it only if it contains at least one
 * non-whitespace character and then closes with DialogResult.OK; Cancel simply closes. The
 * FormName and FormLabel getters read the controls, while their setters only store into private
 * fields and leave the controls unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using eldefen.Appraisal.Report;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
    public partial class frmRename : EldefenForm
    {
        private string m_strFormName;
        private string m_strFormLabel;
        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private Label lblMessage;
        private PanelEx panelEx1;
        private TextBoxX txtFormName;
        private eldefen.Common.Controls.GlassButton btnOK;

        public string FormName
        {
            get { return this.txtFormName.Text.ToString(); }
            set { this.m_strFormName = value; }
        }
        public string FormLabel
        {
            get { return this.lblMessage.Text.ToString(); }
            set { this.m_strFormLabel = value; }
        }
        public frmRename()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Supporting Form Functions
        /// <summary>
        /// Close on a modal form without a set result gives the caller DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only text is rejected, but accepted text is returned untrimmed through
            // FormName, so " a " comes back with its spaces.
            if (this.txtFormName.Text.Trim().Length < 1)
            {
                AlaMessageBox.Show( this, "Form name must contain a single non-whitespace character.", "WinTOTAL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The form is reactivated after the message box and focus is returned to the text
                // box, so the user can correct the name at once.
                this.Activate();
                this.txtFormName.Focus();
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private void frmRename_Load(object sender, System.EventArgs e)
        {
            // OK starts with focus, so Enter confirms the default name.
            btnOK.Focus();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
