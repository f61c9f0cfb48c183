namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	partial class ErrorsAndOmissionsOverrideView
	{
		private void InitializeComponent()
		{
			this.pnlOverride = new eldefen.Common.Controls.HeaderPanel();
			this.lblHelpText = new System.Windows.Forms.Label();
			this.chkRequestOverride = new System.Windows.Forms.CheckBox();
			this.pnlOverride.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlOverride
			// 
			this.pnlOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlOverride.Controls.Add(this.lblHelpText);
			this.pnlOverride.Controls.Add(this.chkRequestOverride);
			this.pnlOverride.HeaderText = "Override";
			this.pnlOverride.Location = new System.Drawing.Point(0, 50);
			this.pnlOverride.Name = "pnlOverride";
			this.pnlOverride.Size = new System.Drawing.Size(886, 120);
			this.pnlOverride.TabIndex = 2;
			// 
			// lblHelpText
			// 
			this.lblHelpText.Location = new System.Drawing.Point(14, 30);
			this.lblHelpText.Name = "lblHelpText";
			this.lblHelpText.Size = new System.Drawing.Size(860, 40);
			this.lblHelpText.TabIndex = 0;
			// 
			// chkRequestOverride
			// 
			this.chkRequestOverride.Location = new System.Drawing.Point(14, 76);
			this.chkRequestOverride.Name = "chkRequestOverride";
			this.chkRequestOverride.Size = new System.Drawing.Size(500, 24);
			this.chkRequestOverride.TabIndex = 1;
			this.chkRequestOverride.Text = "Request an override of the review's errors and deliver the report";
			// 
			// ErrorsAndOmissionsOverrideView
			// 
			this.AutoSize = false;
			this.Controls.Add(this.pnlOverride);
			this.Name = "ErrorsAndOmissionsOverrideView";
			this.Size = new System.Drawing.Size(890, 384);
			this.pnlOverride.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private eldefen.Common.Controls.HeaderPanel pnlOverride;
		internal System.Windows.Forms.Label lblHelpText;
		internal System.Windows.Forms.CheckBox chkRequestOverride;
	}
}
