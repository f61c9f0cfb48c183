using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The view its page creates (CreateView): a page view with a help label.
	/// </summary>
	public partial class FeeSurveyView : DeliveryPluginPageViewBase
	{
		private Label lblHelpText;

		public FeeSurveyView()
		{
			lblHelpText = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40 };
			this.Controls.Add( lblHelpText );
		}
	}
}
