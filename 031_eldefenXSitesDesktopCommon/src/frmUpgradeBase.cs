/*
 * Base upgrade dialog that holds the shared controls and the user data, and routes every button
 * and link click to one of three overridable hooks. The derived form supplies the behaviour, and
 * Cancel is handled here.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net.Security;
using System.Web.Services;

using System.Drawing.Imaging;
using System.Drawing;

namespace eldefen.XSitesDesktop.Common
{
	public partial class frmUpgradeBase : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// The link text that UpdateLinkText looks for in a message and places a link over.
		/// </summary>
		protected const string CLICK_HERE = "Click here" ;
		
		/// <summary>
		/// Null unless a constructor that takes UserData sets it.
		/// </summary>
		protected UserData m_oUserData ;

		protected internal ctlGradientHeader ctlGradientHeader1;
		protected internal System.Windows.Forms.Label lblText;
		protected internal System.Windows.Forms.LinkLabel lnkPurchase;
		protected internal System.Windows.Forms.LinkLabel lnkTrial;
		protected internal System.Windows.Forms.LinkLabel lnkLearn;
		protected internal eldefen.Common.Controls.GlassButton btnPurchase;
		protected internal eldefen.Common.Controls.GlassButton btnTrial;
		protected internal eldefen.Common.Controls.GlassButton btnCancel;
		protected internal System.Windows.Forms.PictureBox pictureBox1;
		
		public frmUpgradeBase()
		{
			InitializeComponent();
		}

		public frmUpgradeBase( UserData UserData )
		{
			InitializeComponent();
			
			m_oUserData = UserData ;
		}

		protected virtual void OnActivateClick()
		{
		}

		protected virtual void OnLearnClick()
		{
		}

		protected virtual void OnPurchaseClick()
		{
		}

		/// <summary>
		/// The Purchase button and link both lead to OnActivateClick, while the Trial button and
		/// link lead to OnPurchaseClick. Overrides must follow this mapping, not the control names.
		/// </summary>
		private void btnPurchase_Click(object sender, System.EventArgs e)
		{
			OnActivateClick() ;
		}

		private void btnTrial_Click(object sender, System.EventArgs e)
		{
			OnPurchaseClick() ;
		}

		private void lnkLearn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnLearnClick() ;
		}

		private void lnkPurchase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnActivateClick() ;
		}

		private void lnkTrial_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnPurchaseClick() ;
		}

		protected void UpdateLinkText( LinkLabel lnk, string strText )
		{
			int nIndex = strText.IndexOf(CLICK_HERE) ;

			// Only a match after the first character moves the link. It goes 1 + 6 pixels per
			// earlier character right of the label, so index 30 puts it 181 pixels in, with a
			// fixed width of 75 and the label's height.
			if ( nIndex > 0 )
			{
				lnk.Text = CLICK_HERE ;
				lnk.Location = new Point( this.lblText.Location.X + 1 + nIndex * 6 , this.lblText.Location.Y );

				lnk.Size = new Size( 75, this.lblText.Size.Height ) ;
			}				
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// This closes the form only when it is shown modally; a form opened with Show stays
			// open.
			base.DialogResult = DialogResult.Cancel ;
		}
	}
}
