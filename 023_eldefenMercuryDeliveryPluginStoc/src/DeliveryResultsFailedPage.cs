/*
 * Defines a delivery plugin page whose CreateView hands the page itself to a new
 * DeliveryResultsFailedView.
 */
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class DeliveryResultsFailedPage : DeliveryPluginPageBase
	{
		public DeliveryResultsFailedPage( IDeliveryPluginHost host ) : base( host )
		{
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.DeliveryResultsFailedView( this );
		}
	}
}
