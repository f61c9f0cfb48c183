namespace eldefen.XSitesDesktop.Common
{
	partial class frmFreeTrial
	{
		/// <summary>
		/// Designer half of frmFreeTrial: the Cancel button.
		/// </summary>
		private void InitializeComponent()
		{
			this.glassButton2 = new eldefen.Common.Controls.GlassButton();
			this.SuspendLayout();
			// 
			// glassButton2
			// 
			this.glassButton2.Location = new System.Drawing.Point(333, 100);
			this.glassButton2.Name = "glassButton2";
			this.glassButton2.Size = new System.Drawing.Size(75, 24);
			this.glassButton2.Text = "Cancel";
			this.glassButton2.Click += new System.EventHandler(this.glassButton2_Click);
			// 
			// frmFreeTrial
			// 
			this.Controls.Add(this.glassButton2);
			this.Name = "frmFreeTrial";
			this.ResumeLayout(false);
		}
	}
}
