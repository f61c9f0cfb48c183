using eldefen.Mercury.Orders;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
    public class AdditionalQuestionsPage : DeliveryPluginPageBase
    {
        public string AdditionalQuestions { get; set; }

        /// <summary>
        /// Base receives null rather than the given host.
        /// </summary>
        public AdditionalQuestionsPage(IDeliveryPluginHost host) : base(null)
        {
        }

        /// <summary>
        /// Returns null, so no view is created for this page.
        /// </summary>
        protected override DeliveryPluginPageViewBase CreateView()
        {
            return null;
        }
    }
}
