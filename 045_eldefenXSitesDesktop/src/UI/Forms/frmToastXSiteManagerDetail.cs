using System.Drawing;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.UI.Forms
{
	/// <summary>
	/// The detail a XSite manager toast opens: the site's name, domain, type and expiry.
	/// </summary>
	public class frmToastXSiteManagerDetail : Form
	{
		internal Label lblDetail;

		public frmToastXSiteManagerDetail(UserSite UserSite)
		{
			lblDetail = new Label();
			lblDetail.Dock = DockStyle.Fill;
			lblDetail.Padding = new Padding(8);
			lblDetail.Text = "Site: " + UserSite.Name + "\r\nDomain: " + UserSite.Domain
				+ "\r\nType: " + UserSite.XSiteType + "\r\nExpires: " + UserSite.Expires.ToShortDateString();
			Controls.Add(lblDetail);

			Text = "XSite Manager";
			ClientSize = new Size(300, 100);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
		}
	}
}
