using System;
using System.Windows.Forms;

using eldefen.Mercury.Library.Controls;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	// defect ticket #6337
	public partial class FindOrderPage : DeliveryPluginPageBase
	{
		public FindOrderPage( IDeliveryPluginHost host ) : base( host )
		{
			this.Title = "Identification:  Load Order From MERC";
			this.ActiveAligningControl = null;

			// do nothing...
		}

		#region Overrides...

		/// <summary>
		/// The page never allows leaving it.
		/// </summary>
		public override bool CanDeactivate
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Runs only for orders that carry a product item id, loading and merging the selected
		/// order, then moving to the next step and finishing unless the step is cancelled.
		/// </summary>
		private void CheckForProductItemId()
		{
			// orders that are delivered from mercury66x will pass an associated order via productItemId	
			if( Plugin.DeliveryOrder.ProductItemId != 0 )
			{
				// the orders listed, the product item's selected: its order is taken only when it is among them; else
				// the page waits for the user's choice
				var viewController = ViewController;
				if( View.eoGrid.SelectionCount == 0 )
				{
					View.ucLog.Log( "Order " + Plugin.DeliveryOrder.ProductItemId + " is not among the orders of the report's file number: please select one.", System.Drawing.Color.Red );
					return;
				}
				var dlvrOrder = viewController.GetSelectedOrderFromRow();
				if( dlvrOrder == null )
					return;
				var mfException = dlvrOrder.CheckForMacrolinkFailureException();

				// has nullreferenceexception - originatingorderid...
				if( mfException != null )
					throw new Exception( "Mercury attempted to access the order, but received an exception of type: " + mfException.ExceptionType + "." );
				else
					View.ucLog.Log( "Now loading the order associated with productItemId: " + Plugin.DeliveryOrder.ProductItemId + "." );

				// combine the two orders...
				Plugin.DeliveryOrder.Combine( dlvrOrder );

				Plugin.HostCompanyId = dlvrOrder.CompanyId;
				Plugin.HostUserId = dlvrOrder.UserId;
				// not sure why we're passing the SAME DeliveryOrder back to the host
				Plugin.PurchaseOrder = Plugin.DeliveryOrder;

				// auto-next...
				var e = new PageChangeEventArgs( PageStep.NextStep ) { Cancel = false };

				OnPageChanged( e );

				if( e.Cancel == false )
					OnFinished();	

				// fini...
				return;
			}
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.FindOrderView();
		}

		public override void Initialize()
		{
			CheckForProductItemId();
		}

		#endregion
	}
}
