/*
 * A delivery plugin page that takes its host through the base constructor, keeps the additional
 * questions as one string, and supplies its view through the CreateView override.
 */
using eldefen.Mercury.Orders;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
    public class AdditionalQuestionsPage : DeliveryPluginPageBase
    {
        public string AdditionalQuestions { get; set; }

        /// <summary>
        /// Base receives the given host.
        /// </summary>
        public AdditionalQuestionsPage(IDeliveryPluginHost host) : base(host)
        {
        }

        protected override DeliveryPluginPageViewBase CreateView()
        {
            return null;
        }
    }
}
