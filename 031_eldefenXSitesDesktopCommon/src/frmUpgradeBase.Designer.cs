namespace eldefen.XSitesDesktop.Common
{
	partial class frmUpgradeBase
	{
		/// <summary>
		/// Designer half of frmUpgradeBase: title band, logo, the
		/// upgrade text with its links, and Purchase / Free Trial / Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctlGradientHeader1 = new eldefen.XSitesDesktop.Common.ctlGradientHeader();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblText = new System.Windows.Forms.Label();
			this.lnkPurchase = new System.Windows.Forms.LinkLabel();
			this.lnkTrial = new System.Windows.Forms.LinkLabel();
			this.lnkLearn = new System.Windows.Forms.LinkLabel();
			this.btnPurchase = new eldefen.Common.Controls.GlassButton();
			this.btnTrial = new eldefen.Common.Controls.GlassButton();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// ctlGradientHeader1
			// 
			this.ctlGradientHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlGradientHeader1.Name = "ctlGradientHeader1";
			this.ctlGradientHeader1.Size = new System.Drawing.Size(440, 36);
			this.ctlGradientHeader1.Text = "Upgrade";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(12, 48);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabStop = false;
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(72, 48);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(356, 60);
			this.lblText.Text = "This feature needs an upgraded account. Purchase an upgrade or start a free trial.";
			// 
			// lnkPurchase
			// 
			this.lnkPurchase.Location = new System.Drawing.Point(72, 112);
			this.lnkPurchase.Name = "lnkPurchase";
			this.lnkPurchase.Size = new System.Drawing.Size(110, 16);
			this.lnkPurchase.TabStop = true;
			this.lnkPurchase.Text = "Purchase now";
			this.lnkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPurchase_LinkClicked);
			// 
			// lnkTrial
			// 
			this.lnkTrial.Location = new System.Drawing.Point(190, 112);
			this.lnkTrial.Name = "lnkTrial";
			this.lnkTrial.Size = new System.Drawing.Size(110, 16);
			this.lnkTrial.TabStop = true;
			this.lnkTrial.Text = "Start a free trial";
			this.lnkTrial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTrial_LinkClicked);
			// 
			// lnkLearn
			// 
			this.lnkLearn.Location = new System.Drawing.Point(308, 112);
			this.lnkLearn.Name = "lnkLearn";
			this.lnkLearn.Size = new System.Drawing.Size(110, 16);
			this.lnkLearn.TabStop = true;
			this.lnkLearn.Text = "Learn more";
			this.lnkLearn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearn_LinkClicked);
			// 
			// btnPurchase
			// 
			this.btnPurchase.Location = new System.Drawing.Point(184, 140);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new System.Drawing.Size(80, 24);
			this.btnPurchase.Text = "Purchase";
			this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
			// 
			// btnTrial
			// 
			this.btnTrial.Location = new System.Drawing.Point(270, 140);
			this.btnTrial.Name = "btnTrial";
			this.btnTrial.Size = new System.Drawing.Size(80, 24);
			this.btnTrial.Text = "Free Trial";
			this.btnTrial.Click += new System.EventHandler(this.btnTrial_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(356, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmUpgradeBase
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(440, 176);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnTrial);
			this.Controls.Add(this.btnPurchase);
			this.Controls.Add(this.lnkLearn);
			this.Controls.Add(this.lnkTrial);
			this.Controls.Add(this.lnkPurchase);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ctlGradientHeader1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUpgradeBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Upgrade";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
