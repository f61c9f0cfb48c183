/*
 * Shows an alert page in a dialog: a header with the subject, an embedded browser filling the
 * middle, and an OK button that closes it; pop-up links stay inside this window.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;

using eldefen.Common.Library; 
using eldefen.Common.Controls;
using eldefen.Common.Win32;

namespace eldefen.Common.Library
{
	/// <summary>
	/// Summary description for frmAlerts.
	/// </summary>
	public class frmAlerts : EldefenForm
	{
		private System.ComponentModel.IContainer components;
		private eldefen.Common.Controls.HeaderPanel headerPanel1;
		private eldefen.Common.Controls.GlassButton btnOK;
		private System.Windows.Forms.PictureBox pictureBox2;
		private eldefen.Common.Controls.HeaderPanel headerPanel2;
		private System.Windows.Forms.WebBrowser wwwWebBrowser;
		private System.Windows.Forms.Label lblSubject;

		/// <summary>
		/// Shows the alert page at strURL under the subject, with strTitle as the caption.
		/// </summary>
		public frmAlerts(string strURL, string strTitle, string strSubject)
		{
			// The controls are created here, so the caption and label can only be set after it.
			InitializeComponent();
			this.Text = strTitle;
			this.lblSubject.Text = strSubject;
			// A null or empty address leaves the browser blank.
			if (!string.IsNullOrEmpty(strURL))
				this.wwwWebBrowser.Navigate(strURL);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Links that would open a new window open in the alert window instead.
		/// </summary>
		private void wwwWebBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			// The target comes from the browser's status text; text not starting with http is
			// dropped.
			if (this.wwwWebBrowser.StatusText.StartsWith("http", StringComparison.OrdinalIgnoreCase))
				this.wwwWebBrowser.Navigate(this.wwwWebBrowser.StatusText);
		}
		protected override void Dispose(bool disposing)
		{
			// Frees the container created in InitializeComponent.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.headerPanel1 = new eldefen.Common.Controls.HeaderPanel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.wwwWebBrowser = new System.Windows.Forms.WebBrowser();
			this.headerPanel2 = new eldefen.Common.Controls.HeaderPanel();
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.SuspendLayout();
			this.headerPanel1.Dock = DockStyle.Top;
			this.headerPanel1.Size = new System.Drawing.Size(600, 48);
			this.headerPanel1.Controls.Add(this.pictureBox2);
			this.headerPanel1.Controls.Add(this.lblSubject);
			this.pictureBox2.SetBounds(8, 8, 32, 32);
			this.lblSubject.SetBounds(48, 14, 540, 20);
			this.lblSubject.BackColor = System.Drawing.Color.Transparent;
			this.wwwWebBrowser.Dock = DockStyle.Fill;
			this.wwwWebBrowser.ScriptErrorsSuppressed = true;
			this.wwwWebBrowser.NewWindow += new CancelEventHandler(this.wwwWebBrowser_NewWindow);
			this.headerPanel2.Dock = DockStyle.Bottom;
			this.headerPanel2.Size = new System.Drawing.Size(600, 44);
			this.headerPanel2.Controls.Add(this.btnOK);
			this.btnOK.SetBounds(505, 8, 85, 28);
			this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnOK.Text = "OK";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(600, 420);
			this.Controls.Add(this.wwwWebBrowser);
			this.Controls.Add(this.headerPanel2);
			this.Controls.Add(this.headerPanel1);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "frmAlerts";
			this.ResumeLayout(false);
		}

	}
}
