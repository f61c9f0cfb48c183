/*
 * Defines a delivery plugin page that supplies a new FeeSurveyView from CreateView.
 */
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class FeeSurveyPage : DeliveryPluginPageBase
	{
		public FeeSurveyPage( IDeliveryPluginHost host ) : base( host )
		{
			// do nothing...
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.FeeSurveyView();
		}
	}
}
