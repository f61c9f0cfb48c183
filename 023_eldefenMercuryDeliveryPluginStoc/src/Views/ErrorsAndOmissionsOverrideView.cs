using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The override page's view: how many errors an override would cover (lblHelpText, written by its controller)
	/// and the box that requests the override (chkRequestOverride).
	/// </summary>
	public partial class ErrorsAndOmissionsOverrideView : DeliveryPluginPageViewBase
	{
		public ErrorsAndOmissionsOverrideView()
		{
			InitializeComponent();
		}
	}
}
