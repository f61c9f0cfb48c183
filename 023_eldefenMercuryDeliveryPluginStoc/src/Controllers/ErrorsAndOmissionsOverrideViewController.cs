/*
 * Shows how many review results were requested for override, and records the override choice in
 * TotalProperties: 1 when none is requested, 2 when one is.
 */
using System.Windows.Forms;

using eldefen.Mercury.Library;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
	internal partial class ErrorsAndOmissionsOverrideViewController : ViewControllerBase<StockPages.ErrorsAndOmissionsOverridePage>
	{
		public void UpdateNumberOfErrorsHelpText( Label lblHelpText )
		{
			// display the txt quantity...
			lblHelpText.Text = "You have requested an override on " + TotalProperties.QuantityOrderableReviewResults + " error(s).";
		}

		public void UpdateOverrideStatus( bool bOverrideRequested )
		{
			// net override response
			if( bOverrideRequested == false )
				TotalProperties.OverrideReviewResult = 1;
			else
				TotalProperties.OverrideReviewResult = 2;
		}
	}
}
