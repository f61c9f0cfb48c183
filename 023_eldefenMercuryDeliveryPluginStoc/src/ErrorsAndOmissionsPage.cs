/*
 * Defines a delivery plugin page with a settable OverrideNotAllowedText that supplies a new
 * ErrorsAndOmissionsView without passing the page to it.
 */
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public partial class ErrorsAndOmissionsPage : DeliveryPluginPageBase
	{
		public string OverrideNotAllowedText { get; set; }		

		public ErrorsAndOmissionsPage( IDeliveryPluginHost host ) : base( host )
		{
			// do nothing
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.ErrorsAndOmissionsView();
		}
	}
}
