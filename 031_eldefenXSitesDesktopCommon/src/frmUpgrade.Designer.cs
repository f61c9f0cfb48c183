namespace eldefen.XSitesDesktop.Common
{
	partial class frmUpgrade
	{
		/// <summary>
		/// Designer half of frmUpgrade: the form's name and title.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "frmUpgrade";
			this.Text = "Upgrade";
			this.ResumeLayout(false);
		}
	}
}
