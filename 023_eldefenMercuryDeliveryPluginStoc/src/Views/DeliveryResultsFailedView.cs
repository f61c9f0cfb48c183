using System.Drawing;
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>The delivery failed page's view: the failure's reason, as the delivery's result in the host's state gives it.</summary>
	public partial class DeliveryResultsFailedView : DeliveryPluginPageViewBase
	{
		private readonly DeliveryPluginPageBase m_page;
		internal readonly Label lblResult = new Label { Name = "lblResult", Dock = DockStyle.Fill, Padding = new Padding(14, 13, 14, 0), ForeColor = Color.Red };

		public DeliveryResultsFailedView(DeliveryPluginPageBase page)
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
			lblResult.Text = "The report was not delivered through " + (m_page.Host.DestinationPlugin == null ? "the destination" : m_page.Host.DestinationPlugin.Name)
				+ ": " + m_page.Host.GetStateItem<object>(DeliveryReturnFlags.FAILED_DELIVERY);
		}
	}
}
