/*
 * Modal prompt for a newly downloaded loan showing the borrower and contact details. Export lets
 * the user pick a disclosure packet and passes it to the controller's ReplaceStatusWithCalyx.
 * Print exports the loan to LoanApp.hcons in the temp folder with the print flag. Every button
 * closes the dialog, and Close is hidden when an auto-export folder is configured.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	internal class frmToastExport : DevComponents.DotNetBar.Office2007Form
	{
		private System.ComponentModel.IContainer components = null;
		private eldefen.XSitesDesktop.Common.ctlGradientHeader ctlGradientHeader1;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.PictureBox pictureBox1;
		private eldefen.Common.Controls.GlassButton btnPrint;
		private eldefen.Common.Controls.GlassButton btnExport;
		private eldefen.Common.Controls.GlassButton glassButton2;

		private bool m_bOriginator;
		private bool m_bAutoExport;
		private clsController m_oController;
		private int m_nLoanAppID;
		private string m_strTempFolder;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ctlGradientHeader1 = new eldefen.XSitesDesktop.Common.ctlGradientHeader();
			this.lblName = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnPrint = new eldefen.Common.Controls.GlassButton();
			this.btnExport = new eldefen.Common.Controls.GlassButton();
			this.glassButton2 = new eldefen.Common.Controls.GlassButton();
			this.SuspendLayout();
			// ctlGradientHeader1
			this.ctlGradientHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlGradientHeader1.Name = "ctlGradientHeader1";
			this.ctlGradientHeader1.Size = new System.Drawing.Size(380, 30);
			// pictureBox1
			this.pictureBox1.Location = new System.Drawing.Point(12, 42);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			// lblName
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(70, 42);
			this.lblName.Name = "lblName";
			this.lblName.Text = "Name";
			// lblPhone
			this.lblPhone.AutoSize = true;
			this.lblPhone.Location = new System.Drawing.Point(70, 64);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Text = "Phone";
			// lblEmail
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(70, 86);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Text = "Email";
			// btnExport
			this.btnExport.Location = new System.Drawing.Point(20, 130);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(100, 28);
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// btnPrint
			this.btnPrint.Location = new System.Drawing.Point(140, 130);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(100, 28);
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// glassButton2
			this.glassButton2.Location = new System.Drawing.Point(260, 130);
			this.glassButton2.Name = "glassButton2";
			this.glassButton2.Size = new System.Drawing.Size(100, 28);
			this.glassButton2.Text = "Close";
			this.glassButton2.Click += new System.EventHandler(this.glassButton2_Click);
			// frmToastExport
			this.ClientSize = new System.Drawing.Size(380, 172);
			this.Controls.Add(this.glassButton2);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.lblPhone);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ctlGradientHeader1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmToastExport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Loan Application";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal frmToastExport(clsNewLoanApp LoanApp, bool bOriginator, bool bAutoExport, clsController oController, string strTempFolder)
		{
			InitializeComponent();
			this.lblName.Text = "New application for " + LoanApp.Borrower;
			// An exactly empty phone or email is shown as "contact is not yet provided." instead.
			if (LoanApp.Phone != "")
				this.lblPhone.Text = "Phone: " + LoanApp.Phone;
			else
				this.lblPhone.Text = "Phone: contact is not yet provided.";

			if (LoanApp.Email != "")
				this.lblEmail.Text = "Email: " + LoanApp.Email;
			else
				this.lblEmail.Text = "Email: contact is not yet provided.";

			m_nLoanAppID = LoanApp.LoanAppID;

			m_bOriginator = bOriginator;
			m_bAutoExport = bAutoExport;
			m_oController = oController;
			m_strTempFolder = strTempFolder;

			// With auto-export on, the Close button is hidden, so Export or Print is the only way
			// to dismiss the dialog.
			glassButton2.Visible = !m_bAutoExport;
		}

		private void glassButton2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog oDialog = new OpenFileDialog();

			oDialog.Filter = "Initial Disclosure Packets|*.hcons;*.washcons;*.washotherrcons";
			DialogResult rslt = oDialog.ShowDialog();

			// Cancelling the file picker skips the replace, but the dialog still closes.
			if (rslt == DialogResult.OK)
				m_oController.ReplaceStatusWithCalyx(m_nLoanAppID, oDialog.FileName);

			Close();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// Writes to the fixed LoanApp.hcons name in the temp folder, the same file the list's
			// Print menu uses.
			m_oController.ExportToCalyx(m_nLoanAppID, this.m_strTempFolder + "LoanApp.hcons", true);
			Close();
		}

	}
}
