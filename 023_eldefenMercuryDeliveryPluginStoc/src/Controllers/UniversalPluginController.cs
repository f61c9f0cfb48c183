/*
 * A destination controller built on DestinationPluginControllerBase, with Send as the override
 * through which this destination's delivery runs; its constructor passes null to the base instead
 * of the host it is given.
 */
using System.Windows.Forms;

using eldefen.Common.Library;

using eldefen.Mercury.Orders;
using eldefen.Mercury.Library;
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Model;

using eldefen.Appraisal.Reviewer;
using eldefen.Mercury.Review;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    /// <summary>
    /// Deals with Delivery to our servers.
    /// </summary>
    public class UniversalPluginController : DestinationPluginControllerBase
    {
        public UniversalPluginController(IDeliveryPluginHost host) : base(null)
        {
        }


        public override void Send()
        {
        }
	}
}
