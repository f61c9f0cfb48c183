/*
 * Defines a delivery plugin page whose CreateView hands the page itself to a new
 * DeliveryResultsSuccessView.
 */
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class DeliveryResultsSuccessPage : DeliveryPluginPageBase
	{
		public DeliveryResultsSuccessPage( IDeliveryPluginHost host ) : base( host )
		{
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.DeliveryResultsSuccessView( this );
		}
	}
}
