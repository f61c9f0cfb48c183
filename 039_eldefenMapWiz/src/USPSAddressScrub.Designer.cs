using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace eldefen.MapWiz
{
    partial class USPSAddressScrub
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
        }

        #endregion

        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.MapWiz.Controls.MapWizardCheckBoxColumn mapWizardCheckBoxColumn1;
        private System.Windows.Forms.CheckBox chkScrubbed;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.DataGridView grdPostalInfo1;
        private System.Windows.Forms.Label lblInstructions;
        private eldefen.MapWiz.Controls.MapButton btnOKAurora;
        private eldefen.MapWiz.Controls.MapButton btnCancelAurora;
        private System.Windows.Forms.Label lblInstructionsAurora;
        private eldefen.MapWiz.Controls.MapWizardCheckBoxColumn colPostalInsert;
        private System.Windows.Forms.DataGridViewImageColumn colPostalConfidence;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPostalPropertyType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPostalEntered;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPostalScrubbed;
    }
}
