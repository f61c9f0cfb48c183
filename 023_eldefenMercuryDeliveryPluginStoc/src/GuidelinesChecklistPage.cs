/*
 * Defines a page with a settable title, guidelines text, PDF-view visibility flag and help text,
 * and passes itself to a new GuidelinesChecklistView.
 */
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class GuidelinesChecklistPage : DeliveryPluginPageBase
	{
		public string PageTitle { get; set; }		 
		public string Guidelines { get; set; }
		public bool ViewPdfVisible { get; set; }
		public string HelpText { get; set; }
		
		public GuidelinesChecklistPage( IDeliveryPluginHost host ) : base( host )
		{
			// do nothing...
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.GuidelinesChecklistView( this );
		}
	}
}
