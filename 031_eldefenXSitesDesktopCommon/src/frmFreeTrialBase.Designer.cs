namespace eldefen.XSitesDesktop.Common
{
	partial class frmFreeTrialBase
	{
		/// <summary>
		/// Designer half of frmFreeTrialBase: title band, the
		/// message link and OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.ghTitle = new eldefen.XSitesDesktop.Common.ctlGradientHeader();
			this.lnkText = new System.Windows.Forms.LinkLabel();
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.SuspendLayout();
			// 
			// ghTitle
			// 
			this.ghTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.ghTitle.Name = "ghTitle";
			this.ghTitle.Size = new System.Drawing.Size(420, 36);
			this.ghTitle.Text = "Free Trial";
			// 
			// lnkText
			// 
			this.lnkText.Location = new System.Drawing.Point(12, 52);
			this.lnkText.Name = "lnkText";
			this.lnkText.Size = new System.Drawing.Size(396, 36);
			this.lnkText.TabStop = true;
			this.lnkText.Text = "Click here";
			this.lnkText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkText_LinkClicked);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(252, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.Text = "OK";
			// 
			// frmFreeTrialBase
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(420, 136);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lnkText);
			this.Controls.Add(this.ghTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFreeTrialBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Free Trial";
			this.ResumeLayout(false);
		}
	}
}
