namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	partial class SmtpDeliveryView
	{
		private void InitializeComponent()
		{
			this.pnlMail = new eldefen.Common.Controls.HeaderPanel();
			this.lblYourEmailAddress = new System.Windows.Forms.Label();
			this.txtYourEmailAddress = new System.Windows.Forms.TextBox();
			this.lblDestinationEmailAddress = new System.Windows.Forms.Label();
			this.txtDestinationEmailAddress = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.txtBody = new System.Windows.Forms.TextBox();
			this.lblRefused = new System.Windows.Forms.Label();
			this.pnlMail.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMail
			// 
			this.pnlMail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMail.Controls.Add(this.lblYourEmailAddress);
			this.pnlMail.Controls.Add(this.txtYourEmailAddress);
			this.pnlMail.Controls.Add(this.lblDestinationEmailAddress);
			this.pnlMail.Controls.Add(this.txtDestinationEmailAddress);
			this.pnlMail.Controls.Add(this.lblSubject);
			this.pnlMail.Controls.Add(this.txtSubject);
			this.pnlMail.Controls.Add(this.txtBody);
			this.pnlMail.Controls.Add(this.lblRefused);
			this.pnlMail.HeaderText = "E-mail delivery";
			this.pnlMail.Location = new System.Drawing.Point(0, 50);
			this.pnlMail.Name = "pnlMail";
			this.pnlMail.Size = new System.Drawing.Size(886, 330);
			this.pnlMail.TabIndex = 2;
			// 
			// the addresses and subject
			// 
			this.lblYourEmailAddress.Location = new System.Drawing.Point(14, 33);
			this.lblYourEmailAddress.Name = "lblYourEmailAddress";
			this.lblYourEmailAddress.Size = new System.Drawing.Size(130, 20);
			this.lblYourEmailAddress.Text = "Your e-mail address";
			this.txtYourEmailAddress.Location = new System.Drawing.Point(150, 30);
			this.txtYourEmailAddress.Name = "txtYourEmailAddress";
			this.txtYourEmailAddress.Size = new System.Drawing.Size(500, 20);
			this.txtYourEmailAddress.TabIndex = 0;
			this.lblDestinationEmailAddress.Location = new System.Drawing.Point(14, 61);
			this.lblDestinationEmailAddress.Name = "lblDestinationEmailAddress";
			this.lblDestinationEmailAddress.Size = new System.Drawing.Size(130, 20);
			this.lblDestinationEmailAddress.Text = "Send to";
			this.txtDestinationEmailAddress.Location = new System.Drawing.Point(150, 58);
			this.txtDestinationEmailAddress.Name = "txtDestinationEmailAddress";
			this.txtDestinationEmailAddress.Size = new System.Drawing.Size(500, 20);
			this.txtDestinationEmailAddress.TabIndex = 1;
			this.lblSubject.Location = new System.Drawing.Point(14, 89);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(130, 20);
			this.lblSubject.Text = "Subject";
			this.txtSubject.Location = new System.Drawing.Point(150, 86);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(500, 20);
			this.txtSubject.TabIndex = 2;
			this.lblRefused.ForeColor = System.Drawing.Color.Red;
			this.lblRefused.Location = new System.Drawing.Point(14, 114);
			this.lblRefused.Name = "lblRefused";
			this.lblRefused.Size = new System.Drawing.Size(130, 200);
			// 
			// txtBody
			// 
			this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBody.Location = new System.Drawing.Point(150, 114);
			this.txtBody.Multiline = true;
			this.txtBody.Name = "txtBody";
			this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBody.Size = new System.Drawing.Size(720, 206);
			this.txtBody.TabIndex = 3;
			// 
			// SmtpDeliveryView
			// 
			this.AutoSize = false;
			this.Controls.Add(this.pnlMail);
			this.Name = "SmtpDeliveryView";
			this.Size = new System.Drawing.Size(890, 384);
			this.pnlMail.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private eldefen.Common.Controls.HeaderPanel pnlMail;
		private System.Windows.Forms.Label lblYourEmailAddress;
		internal System.Windows.Forms.TextBox txtYourEmailAddress;
		private System.Windows.Forms.Label lblDestinationEmailAddress;
		internal System.Windows.Forms.TextBox txtDestinationEmailAddress;
		private System.Windows.Forms.Label lblSubject;
		internal System.Windows.Forms.TextBox txtSubject;
		internal System.Windows.Forms.TextBox txtBody;
		internal System.Windows.Forms.Label lblRefused;
	}
}
