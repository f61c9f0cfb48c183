/*
 * Base dialog that lays a hyperlink over the 'Click here' part of its message and sends link
 * clicks to the overridable OnClickHereClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace eldefen.XSitesDesktop.Common
{
	public partial class frmFreeTrialBase : DevComponents.DotNetBar.Office2007Form
	{
		private System.ComponentModel.IContainer components;
		private eldefen.Common.Controls.GlassButton btnOK;
		private System.Windows.Forms.LinkLabel lnkText;
		protected internal ctlGradientHeader ghTitle;
		
		public frmFreeTrialBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Moves the link 6 pixels left and widens it by 6, so its right edge stays where the
			// designer put it.
			lnkText.Left = lnkText.Left - 6;
			lnkText.Width = lnkText.Width + 6;
		}

		public void SetText(string strText, string strHyperLinkText)
		{
			int nIndex = strText.IndexOf(strHyperLinkText);
			// A match at index 0 or no match leaves the link alone. Each earlier character counts
			// as 6 pixels, so a match at index 10 moves the link 61 pixels right and narrows it by
			// 56. These offsets are added to the current position, so each call shifts the link
			// again.
			if(nIndex > 0)
			{
				lnkText.Text = strHyperLinkText;
				lnkText.Location = new Point((this.lnkText.Left + 1) + (nIndex * 6), this.lnkText.Top);

				lnkText.Size = new Size(lnkText.Width - ((nIndex * 6) - 4), lnkText.Height);
			}	
		}

		protected virtual void OnClickHereClick()
		{

		}

		private void lnkText_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnClickHereClick();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
