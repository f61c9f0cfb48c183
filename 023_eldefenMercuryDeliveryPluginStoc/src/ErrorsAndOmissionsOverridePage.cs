/*
 * Defines a delivery plugin page that passes the host to its base class and supplies a new
 * ErrorsAndOmissionsOverrideView.
 */
using System.Windows.Forms;

using eldefen.Mercury.Library;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public partial class ErrorsAndOmissionsOverridePage : DeliveryPluginPageBase
	{
		public ErrorsAndOmissionsOverridePage( IDeliveryPluginHost host ) : base( host )
		{
			// do nothing...
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.ErrorsAndOmissionsOverrideView();
		}
	}
}
