/*
 * Base class for the stock page controllers. It passes host and page to the shared plugin
 * controller base and adds an AIReadyGenerator property that always returns null.
 */
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    internal abstract partial class ViewControllerBase<TPage> : DeliveryPluginPageViewControllerBase<TPage>
        where TPage : DeliveryPluginPageBase
    {
        protected ViewControllerBase(IDeliveryPluginHost host, TPage page) : base(host, page) { }

        public object AIReadyGenerator
        {
            get { return null; }
        }
    }
}
