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
		/// All three arguments are ignored, and InitializeComponent is never called, so the form
		/// has no controls.
		/// </summary>
		public frmAlerts(string strURL, string strTitle, string strSubject)
		{
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Empty handler; it does not cancel, so the new-window request is not blocked here.
		/// </summary>
		private void wwwWebBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}

	}
}
