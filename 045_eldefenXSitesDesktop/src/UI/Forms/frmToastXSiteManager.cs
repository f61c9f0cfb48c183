using System;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.Library;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.UI.Forms
{
	/// <summary>
	/// Site toast. Clicking the title or description opens frmToastXSiteManagerDetail for the
	/// UserSite held in ctlContent.tag.
	/// </summary>
	public class frmToastXSiteManager : frmToastBase
	{
		public frmToastXSiteManager()
				: base()
		{
			InitializeComponent();

			ctlContent.lblDescription.Cursor = Cursors.Hand;
			ctlContent.lblTitle.Cursor = Cursors.Hand;

			ctlContent.lblDescription.Click += new EventHandler(onClick);
			ctlContent.lblTitle.Click += new EventHandler(onClick);
		}

		public frmToastXSiteManager(UserSite UserSite
					, string Title
					, string Description
					, int ShowSeconds)
				: base()
		{
			InitializeComponent();

			ctlContent.lblDescription.Cursor = Cursors.Hand;
			ctlContent.lblTitle.Cursor = Cursors.Hand;

			ctlContent.lblDescription.Click += new EventHandler(onClick);
			ctlContent.lblTitle.Click += new EventHandler(onClick);

			// Both server types get the same icon; other types keep the designer image.
			if (UserSite.XSiteType == XSiteType.Server)
			{
				ctlContent.lblTitle.Image = global::eldefen.XSitesDesktop.UI.Properties.Resources.icon_32;
			}
			else if (UserSite.XSiteType == XSiteType.Server_x64)
			{
				ctlContent.lblTitle.Image = global::eldefen.XSitesDesktop.UI.Properties.Resources.icon_32;
			}

			ctlContent.tag = UserSite;
			ctlContent.lblTitle.Text = Title;
			ctlContent.lblDescription.Text = Description;
			ctlContent.lblDescription.Width = 202;

			this.ResizeToContent();
		}

		private void onClick(object sender, EventArgs e)
		{
			// Stops the fade-in, forces full opacity and turns off timed fade-out, so the toast
			// stays up while the detail window is open.
			this.timerFadeIn.Enabled = false;

			this.Opacity = 1;
			this.m_bFadeOutOnTimer = false;
			this.Show();

			// ctlContent.tag must hold a UserSite; anything else throws InvalidCastException here.
			eldefen.XSitesDesktop.UI.Forms.frmToastXSiteManagerDetail detail = new frmToastXSiteManagerDetail((UserSite)ctlContent.tag);
			detail.TopMost = true;
			detail.Show(this);
		}

		/// <summary>
		/// Pressing the close box hides the toast at once. Moving over it holds the toast open, and
		/// leaving or releasing restarts the wait timer.
		/// </summary>
		private void pbClose_MouseDown(object sender, MouseEventArgs e)
		{
			this.timerWait.Stop();
			this.HideToast();
		}

		private void pbClose_MouseLeave(object sender, EventArgs e)
		{
			m_bFadeOutOnTimer = true;
			this.timerWait.Start();
			UpdateCloseImage();
		}

		private void pbClose_MouseMove(object sender, MouseEventArgs e)
		{
			this.timerWait.Stop();
			m_bFadeOutOnTimer = false;
		}

		private void pbClose_MouseUp(object sender, MouseEventArgs e)
		{
			m_bFadeOutOnTimer = true;
			this.timerWait.Start();
			this.UpdateCloseImage();
		}

		private void UpdateCloseImage()
		{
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
			// frmToastXSiteManager
			// 
			this.ClientSize = new System.Drawing.Size(238, 89);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
