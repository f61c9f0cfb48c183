/*
 * Tells the user whether they qualify for a free trial. The 'Click here' link closes the dialog
 * with OK, and the second button, shown only to eligible users, closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Common
{
	public partial class frmFreeTrial : frmFreeTrialBase
	{
		private System.ComponentModel.IContainer components;
		private eldefen.Common.Controls.GlassButton glassButton2;
		
		public frmFreeTrial(bool bEligible)
		{
			InitializeComponent();
			
			glassButton2.Visible = bEligible;

			if( bEligible )
			{
				SetText("You are eligible for a free 20 day trial of Desktop. Please click 'OK' or \r\n" +
					"'Click here' to retrieve your license.", "Click here");
			}
			else
			{
				SetText("You are not eligible for a free 20 day trial of Desktop. Please click \r\n" + 
					"'Click here' to contact customer service.", "Click here");
			}
		}

		/// <summary>
		/// The link returns OK whether or not the user was eligible, so callers must keep track of
		/// eligibility themselves.
		/// </summary>
		protected override void OnClickHereClick()
		{
			base.OnClickHereClick();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void glassButton2_Click(object sender, System.EventArgs e)
		{
			// This is the only route to Cancel that is shown here, and it is hidden for ineligible
			// users.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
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
