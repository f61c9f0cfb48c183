/*
 * Defines a delivery plugin page that passes the host to its base class and supplies a new
 * AIReadyPreviewView from CreateView.
 */
using System.Windows.Forms;

using eldefen.Mercury.Library;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class AIReadyPreviewPage : DeliveryPluginPageBase
	{
		public AIReadyPreviewPage( IDeliveryPluginHost host ) : base( host )
		{
		}

		// chg_4.32_ent_xrv (mar-2-2011)
		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.AIReadyPreviewView();
		}
	}
}
