/*
 * Defines a delivery plugin page that supplies an AIReadyJobNumberView and exposes a LenderList
 * value computed from the host's company id.
 */
using System.Windows.Forms;

using eldefen.Common.Library;

using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.Library.Mercury30;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class AIReadyJobNumberPage : DeliveryPluginPageBase
	{
        public string LenderList
        {
            // Yields the fixed string only when PluginContext reports host company id 74, and null
            // for any other id; the setter discards whatever is assigned.
            get { return PluginContext.For(Host).HostCompanyId == 74 ? "Bralatro Brimebex" : null; }
            set { ; }
        }

        public AIReadyJobNumberPage(IDeliveryPluginHost host) : base(host)
		{
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
		    return new Views.AIReadyJobNumberView();
		}
    }
}
