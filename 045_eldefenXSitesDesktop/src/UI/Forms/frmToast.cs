using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.Library;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace eldefen.XSitesDesktop.UI.Forms
{
	/// <summary>
	/// Simple toast whose title and text are set on labels reached through ctlContent.
	/// </summary>
	public class frmToast : frmToastBase
	{
		public frmToast()
				: base()
		{
			InitializeComponent();
		}
		public frmToast(string Title, string Message)
				: base()
		{
			InitializeComponent();

			// Set after InitializeComponent so the designer defaults do not replace them.
			ctlContent.lblTitle.Text = Title;
			ctlContent.lblDescription.Text = Message;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		private void InitializeComponent()
		{
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
			this.SuspendLayout();
			// 
			// frmToast
			// 
			this.ClientSize = new System.Drawing.Size(238, 89);

			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
