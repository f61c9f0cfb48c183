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
    /// Delivers the report by e-mail through SMTP.
    /// </summary>
    public class UniversalSmtpPluginController : eldefen.Mercury.DeliveryPlugin.Common.DestinationPluginControllerBase
    {
        public UniversalSmtpPluginController(eldefen.Mercury.DeliveryPlugin.Common.IDeliveryPluginHost host) : base(null)
        {
        }

        /// <summary>
        /// Returns null for any input, so callers must not assume a string comes back.
        /// </summary>
        private string ReplaceSmtpText(string strInput)
        {
            return null;
        }


        /// <summary>
        /// Send handles delivery by e-mail.
        /// </summary>
        public override void Send()
        {
        }
	}
}
