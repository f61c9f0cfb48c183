using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The view its page creates (CreateView). Its view controller, which would name its controls, is not in
	/// the build (see the project file), so the view holds none yet.
	/// </summary>
	public partial class DeliveryResultsSuccessView : DeliveryPluginPageViewBase
	{
	}
}
