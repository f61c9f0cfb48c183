/*
 * Defines a delivery plugin page that supplies a new AIReadyChooseFormsView through CreateView,
 * and whose CanActivate override always returns false.
 */
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
    public class AIReadyChooseFormsPage : DeliveryPluginPageBase
    {
        public AIReadyChooseFormsPage( IDeliveryPluginHost host ) : base( host )
		{
            // do nothing...
		}

        public override bool CanActivate 
        {
            get { return false; }
	    }

		protected override DeliveryPluginPageViewBase CreateView()
		{
		    return new Views.AIReadyChooseFormsView();
		}
    }
}
