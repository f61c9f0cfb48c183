using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The enter order page's view: the page's title, help text and label, and the box the order number is typed in
	/// (digits only when the page's NumbersOnly is set). Going on keeps the number as the delivery's order in the
	/// host's state (OrderNumber); the page is not left with the box empty.
	/// </summary>
	public partial class EnterOrderView : DeliveryPluginPageViewBase
	{
		private readonly EnterOrderPage m_page;
		internal readonly Label lblHelpText = new Label { Name = "lblHelpText", Location = new Point(14, 60), Size = new Size(860, 40) };
		internal readonly Label lblOrder = new Label { Name = "lblOrder", Location = new Point(14, 113), Size = new Size(200, 20) };
		internal readonly TextBox txtOrder = new TextBox { Name = "txtOrder", Location = new Point(220, 110), Size = new Size(300, 20) };

		public EnterOrderView(EnterOrderPage page)
		{
			m_page = page;
			AutoSize = false;
			ForeColor = Color.Black; // not the wizard panel's header colour, which its labels would take
			Controls.AddRange(new Control[] { lblHelpText, lblOrder, txtOrder });
			txtOrder.KeyPress += (s, e) => e.Handled = m_page.NumbersOnly && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
		}

		public override void Activate()
		{
			base.Activate();
			PageTitle = m_page.PageTitle;
			lblHelpText.Text = m_page.HelpText;
			lblOrder.Text = m_page.LabelText;
			txtOrder.Text = m_page.Host.GetStateItem<object>(DeliveryPluginStateKeys.OrderNumber) as string ?? txtOrder.Text;
		}

		public override bool LeavePage(NavigationDirection direction)
		{
			string strNumber = txtOrder.Text.Trim();
			if (direction == NavigationDirection.Back)
				return true;
			if (strNumber.Length == 0 || (m_page.NumbersOnly && !strNumber.All(char.IsDigit)))
				return false;
			m_page.Host.SetStateItem(DeliveryPluginStateKeys.OrderNumber, strNumber);
			return true;
		}
	}
}
