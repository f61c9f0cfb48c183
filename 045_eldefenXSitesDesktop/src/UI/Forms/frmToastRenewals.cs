/*
 * Toast for a user site whose title and description labels act as links: both show a hand cursor
 * and open the same Yes/No prompt when clicked. The site-aware constructor sets the server icon,
 * colors the description as a link and resizes the toast. Hiding is forwarded to HideToast, and
 * showing adds nothing.
 */
using System;
using eldefen.XSitesDesktop.Common;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.UI.Forms
{
		public class frmToastRenewals : frmToastBase
		{
				protected override void Dispose(bool disposing)
				{
						if (disposing && (components != null))
						{
								components.Dispose();
						}
						base.Dispose(disposing);
				}

				#region Windows Form Designer generated code

				private void InitializeComponent()
				{
						this.panel1.SuspendLayout();
						((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
						this.SuspendLayout();
						// 
						// frmToastRenewals
						// 
						this.ClientSize = new System.Drawing.Size(238, 89);
						this.panel1.ResumeLayout(false);
						((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
						this.ResumeLayout(false);

				}

				#endregion

				public frmToastRenewals()
						: base()
				{
						InitializeComponent();

						ctlContent.lblDescription.Cursor = Cursors.Hand;
						ctlContent.lblTitle.Cursor = Cursors.Hand;

						ctlContent.lblDescription.Click += new EventHandler(onClick);
						ctlContent.lblTitle.Click += new EventHandler(onClick);
				}

				/// <summary>
				/// Server and Server_x64 get the same icon, and any other site type keeps the
				/// designer image; this constructor sets no label text.
				/// </summary>
				public frmToastRenewals(UserSite UserSite)
						: base()
				{
						InitializeComponent();

						ctlContent.lblDescription.Cursor = Cursors.Hand;
						ctlContent.lblTitle.Cursor = Cursors.Hand;

						ctlContent.lblDescription.Click += new EventHandler(onClick);
						ctlContent.lblTitle.Click += new EventHandler(onClick);

						if (UserSite.XSiteType == XSiteType.Server)
						{
								ctlContent.lblTitle.Image = global::eldefen.XSitesDesktop.UI.Properties.Resources.icon_32;
						}
						else if (UserSite.XSiteType == XSiteType.Server_x64)
						{
								ctlContent.lblTitle.Image = global::eldefen.XSitesDesktop.UI.Properties.Resources.icon_32;
						}

						this.SetLinkLabelColor(ctlContent.lblDescription);
						this.ResizeToContent();
				}

				/// <summary>
				/// Asks a fixed Yes/No question with No as the default button.
				/// </summary>
				private void onClick(object sender, EventArgs e)
				{
						DialogResult dlg = System.Windows.Forms.MessageBox.Show("free message", "free message header"
								, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}

				/// <summary>
				/// HideToast runs whenever the base switches to the hide state; State_Show is left
				/// empty.
				/// </summary>
				protected override void State_Hide()
				{
						this.HideToast();
				}
				protected override void State_Show()
				{
				}
		}
}
