/*
 * Gives each stock view controller the plug-in context of its host and a typed view. The find
 * controller also keeps its search state and today's date strings. Each constructor passes its
 * host and page to the base controller, and each View property casts the page's view to the
 * controller's view type.
 */
using System;

using eldefen.Mercury.Library.Mercury30;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    // The plug-in context and the typed view each stock view controller works on.
    internal abstract partial class ViewControllerBase<TPage>
    {
        protected PluginContext Plugin
        {
            // Looked up on every read, PluginContext.For returns the one context kept for this
            // host and re-attaches it to GlobalContext.Instance, so pages of the same host share
            // one order.
            get { return PluginContext.For(Host); }
        }
    }

    internal enum OrderStatus
    {
        Open,
        Closed
    }

    internal partial class FindOrderViewController
    {
        // the search's state: the resource the grid was set up with, the order status and date range searched
        private ResourceInfo DfResourceInfo;
        private OrderStatus DfStatus;
        private bool IsFiltered;
        private string DfFromDate;
        private string DfToDate;

        /// <summary>
        /// These are recomputed on each read from local time as yyyy-MM-dd; a day in March gives
        /// the year's 03-01 and 01-01 for the two below.
        /// </summary>
        private static string DfNow { get { return DateTime.Now.ToString("yyyy-MM-dd"); } }
        private static string DfFirstDayOfCurrentMonth { get { return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString("yyyy-MM-dd"); } }
        private static string DfFirstMonthOfCurrentYear { get { return new DateTime(DateTime.Now.Year, 1, 1).ToString("yyyy-MM-dd"); } }

        public FindOrderViewController(IDeliveryPluginHost host, FindOrderPage page) : base(host, page) { }

        private Views.FindOrderView View
        {
            // A page whose view is another type makes this cast throw InvalidCastException.
            get { return (Views.FindOrderView)Page.View; }
        }
    }

    internal partial class ErrorsAndOmissionsViewController
    {
        public ErrorsAndOmissionsViewController(IDeliveryPluginHost host, ErrorsAndOmissionsPage page) : base(host, page) { }

        private Views.ErrorsAndOmissionsView View
        {
            get { return (Views.ErrorsAndOmissionsView)Page.View; }
        }
    }

    internal partial class ErrorsAndOmissionsOverrideViewController
    {
        /// <summary>
        /// This controller has no typed View property.
        /// </summary>
        public ErrorsAndOmissionsOverrideViewController(IDeliveryPluginHost host, ErrorsAndOmissionsOverridePage page) : base(host, page) { }
    }

    internal partial class AIReadyJobNumberViewController
    {
        public AIReadyJobNumberViewController(IDeliveryPluginHost host, AIReadyJobNumberPage page) : base(host, page) { }

        private Views.AIReadyJobNumberView View
        {
            get { return (Views.AIReadyJobNumberView)Page.View; }
        }
    }
}
