using System;
using System.Drawing;
using System.Text.RegularExpressions;

using eldefen.Mercury.DeliveryPlugin.StockPages.Controllers;
using eldefen.Mercury.Library;
using eldefen.Mercury.Library.Mercury30;
using ReviewResults = global::Mercury.Review.ReviewResults;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	// What the stock pages reach besides their page base: the plug-in context (Plugin), their view controller
	// and their view as its own type, and the wizard's calls the pages answer (Initialize, Activate, LeavePage).

	public partial class FindOrderPage
	{
		private FindOrderViewController m_viewController;

		private PluginContext Plugin
		{
			get { return PluginContext.For(Host); }
		}

		/// <summary>The page's controller; made with the orders of the report's file number listed in the view.</summary>
		internal FindOrderViewController ViewController
		{
			get { return ShowOrders(); }
		}

		private FindOrderViewController ShowOrders()
		{
			if (m_viewController == null)
			{
				m_viewController = new FindOrderViewController(Host, this);
				View.ShowOrders(m_viewController, Plugin.DeliveryOrder.ProductItemId);
			}
			return m_viewController;
		}

		internal new Views.FindOrderView View
		{
			get { return (Views.FindOrderView)base.View; }
		}

		/// <summary>Shows the orders of the report's file number (listed once, when the page first needs its controller).</summary>
		public override void Activate()
		{
			ShowOrders();
		}

		/// <summary>
		/// Going on takes the order chosen in the list (when no product item was handed in, the user chooses it) as the
		/// order delivered; without a chosen order the page stays.
		/// </summary>
		public override bool LeavePage(NavigationDirection direction)
		{
			if (direction == NavigationDirection.Back)
				return true;
			MercOrder order = ViewController.GetSelectedOrderFromRow();
			if (order == null)
				return false;
			Plugin.DeliveryOrder.Combine(order);
			Plugin.PurchaseOrder = Plugin.DeliveryOrder;
			View.ucLog.Log("Order " + order.ProductItemID + " (" + order.ProductDesc + ") of " + order.TrackingNumber + " chosen.");
			return true;
		}
	}

	public partial class SmtpDeliveryPage
	{
		private static readonly Regex s_address = new Regex(@"^[^@\s;,]+@[^@\s;,]+\.[A-Za-z]{2,}$");

		private PluginContext Plugin
		{
			get { return PluginContext.For(Host); }
		}

		internal new Views.SmtpDeliveryView View
		{
			get { return (Views.SmtpDeliveryView)base.View; }
		}

		/// <summary>Shows the mail as the host holds it, else as the page made it for the order.</summary>
		public override void Activate()
		{
			SmtpDeliveryData data = Host.GetStateItem<SmtpDeliveryData>(DeliveryPluginStateKeys.SmtpDeliveryData)
				?? new SmtpDeliveryData { DestinationEmailAddress = DestinationEmailAddress, Subject = Subject, Body = Body };
			View.ShowData(data);
		}

		/// <summary>
		/// Going on keeps the mail in the host's state for the delivery; both addresses must be e-mail addresses (the
		/// page says which one is refused).
		/// </summary>
		public override bool LeavePage(NavigationDirection direction)
		{
			SmtpDeliveryData data = View.ReadData();
			Host.SetStateItem(DeliveryPluginStateKeys.SmtpDeliveryData, data);
			if (direction == NavigationDirection.Back)
				return true;
			string strRefused = !s_address.IsMatch(data.YourEmailAddress ?? "") ? "Your e-mail address '" + data.YourEmailAddress + "'"
				: !s_address.IsMatch(data.DestinationEmailAddress ?? "") ? "Send to '" + data.DestinationEmailAddress + "'" : null;
			View.lblRefused.Text = strRefused == null ? "" : strRefused + " is not an e-mail address.";
			return strRefused == null;
		}
	}

	public partial class ErrorsAndOmissionsPage
	{
		private ErrorsAndOmissionsViewController m_viewController;

		internal ErrorsAndOmissionsViewController ViewController
		{
			get
			{
				if (m_viewController == null)
				{
					m_viewController = new ErrorsAndOmissionsViewController(Host, this);
					View.NavigationHost = Host;
				}
				return m_viewController;
			}
		}

		internal new Views.ErrorsAndOmissionsView View
		{
			get { return (Views.ErrorsAndOmissionsView)base.View; }
		}

		/// <summary>The results of the page's last review; null when the review did not run to its end.</summary>
		public ReviewResults ReviewResults { get; private set; }

		/// <summary>Runs the review of the report each time the page is shown, and hands its results to the host.</summary>
		public override void Activate()
		{
			ReviewResults = ViewController.RunReview();
			TotalProperties.QuantityOrderableReviewResults = ReviewResults == null ? 0 : ReviewResults.ErrorCount;
			TotalProperties.OverrideReviewResult = 0;
			Host.SetStateItem(DeliveryPluginStateKeys.ReviewResults, ReviewResults);
		}

		/// <summary>
		/// A report whose review found errors stops here when the destination takes no override (OverrideNotAllowedText,
		/// shown), else the override page follows. A review that could not run leaves Next on, as the controller does
		/// (its error is in the log).
		/// </summary>
		public override bool LeavePage(NavigationDirection direction)
		{
			if (direction == NavigationDirection.Back || ReviewResults == null)
				return true;
			if (ReviewResults.ErrorCount > 0 && !String.IsNullOrEmpty(OverrideNotAllowedText))
			{
				View.ucLog.Log(OverrideNotAllowedText, Color.Red);
				return false;
			}
			return true;
		}
	}

	public partial class ErrorsAndOmissionsOverridePage
	{
		private ErrorsAndOmissionsOverrideViewController m_viewController;

		internal ErrorsAndOmissionsOverrideViewController ViewController
		{
			get { return m_viewController ?? (m_viewController = new ErrorsAndOmissionsOverrideViewController(Host, this)); }
		}

		internal new Views.ErrorsAndOmissionsOverrideView View
		{
			get { return (Views.ErrorsAndOmissionsOverrideView)base.View; }
		}

		/// <summary>The page is shown only when the last review found errors.</summary>
		public override bool CanActivate
		{
			get { return TotalProperties.QuantityOrderableReviewResults > 0; }
		}

		public override void Activate()
		{
			ViewController.UpdateNumberOfErrorsHelpText(View.lblHelpText);
		}

		/// <summary>Going on records whether an override was requested; without one the report with errors stays here.</summary>
		public override bool LeavePage(NavigationDirection direction)
		{
			if (direction == NavigationDirection.Back)
				return true;
			ViewController.UpdateOverrideStatus(View.chkRequestOverride.Checked);
			Host.SetStateItem(DeliveryPluginStateKeys.ReviewOverrideCode, TotalProperties.OverrideReviewResult);
			return TotalProperties.OverrideReviewResult == 2;
		}
	}
}
