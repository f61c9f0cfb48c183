using System.Drawing;
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Model;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The delivered page's view: what the delivery's result in the host's state says, the destination it went
	/// through and, for an e-mail, whom it was sent to.
	/// </summary>
	public partial class DeliveryResultsSuccessView : DeliveryPluginPageViewBase
	{
		private readonly DeliveryPluginPageBase m_page;
		internal readonly Label lblResult = new Label { Name = "lblResult", Dock = DockStyle.Fill, Padding = new Padding(14, 13, 14, 0) };

		public DeliveryResultsSuccessView(DeliveryPluginPageBase page)
		{
			m_page = page;
			AutoSize = false;
			ForeColor = Color.Black; // not the wizard panel's header colour, which its labels would take
			Controls.Add(lblResult);
			lblResult.BringToFront(); // fills the page below its title, so the text wraps at the page's width
		}

		public override void Activate()
		{
			base.Activate();
			PageTitle = m_page.Title;
			string strResult = m_page.Host.GetStateItem<object>(DeliveryReturnFlags.DELIVERED) as string;
			SmtpDeliveryData mail = m_page.Host.GetStateItem<SmtpDeliveryData>(DeliveryPluginStateKeys.SmtpDeliveryData);
			lblResult.Text = "The report was delivered through " + (m_page.Host.DestinationPlugin == null ? "the destination" : m_page.Host.DestinationPlugin.Name)
				+ (mail == null ? "" : " to " + mail.DestinationEmailAddress) + "."
				+ (strResult == null || strResult == DeliveryReturnFlags.DELIVERED ? "" : " " + strResult);
		}
	}
}
