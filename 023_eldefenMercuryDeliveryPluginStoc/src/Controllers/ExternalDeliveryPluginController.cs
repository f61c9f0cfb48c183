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
    /// Mostly a copy mechanism.  Copies the UAD file to a server that
    /// the lender has write access to.
    /// </summary>
    public class ExternalDeliveryPluginController : DestinationPluginControllerBase
    {
        /// <summary>
        /// The host argument is not passed to the base, which receives null.
        /// </summary>
        public ExternalDeliveryPluginController(IDeliveryPluginHost host) : base(null)
        { }

        /// <summary>
        /// Send copies the UAD file to the lender's server rather than uploading it to a web
        /// service.
        /// </summary>
        public override void Send()
        {
        }
    }
}
