/*
 * Defines a page with settable title, help text, label text and a numbers-only flag, and hands
 * itself to a new EnterOrderView, which receives these values.
 */
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class EnterOrderPage : DeliveryPluginPageBase
	{
		public string PageTitle { get; set; }
		public string HelpText { get; set; }
		public string LabelText { get; set; }
		public bool NumbersOnly { get; set; }

		public EnterOrderPage( IDeliveryPluginHost host ) : base( host )
		{
			// do nothing else...
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.EnterOrderView( this );
		}
	}
}
