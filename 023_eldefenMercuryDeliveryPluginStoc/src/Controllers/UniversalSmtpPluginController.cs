/*
 * Delivers the working XAP file by email, building the message from the SMTP delivery data and the
 * delivery initiation result that the host keeps as state items. Send reports its outcome only
 * through the base class's success and failure setters, so callers learn the result from the
 * controller's state rather than from a return value or an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using eldefen.Common.Library;

using eldefen.Mercury.Orders;
using eldefen.Mercury.Library;
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Model;

using eldefen.Appraisal.Reviewer;
using eldefen.Mercury.Review;
using eldefen.Mercury.DeliveryPlugin.CoreLibrary;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    public class UniversalSmtpPluginController : DestinationPluginControllerBase
    {
        /// <summary>
        /// The host must reach the base, because Send reads every input through Host.
        /// </summary>
        public UniversalSmtpPluginController(IDeliveryPluginHost host) : base(host)
        {
        }

        private string ReplaceSmtpText(string strInput)
        {
            return null;
        }


        public override void Send()
        {
            // Any exception from the state lookups, from building the message or from Deliver ends
            // in SetDeliveryFailure. SetDeliverySuccess runs only after Deliver returns normally.
            // If the SMTP state item comes back null, the property reads below throw and also end
            // up as a failure.
            try
            {
                // the addresses, subject and body the SMTP delivery page keeps; the XAP the host built
                SmtpDeliveryData data = Host.GetStateItem<SmtpDeliveryData>(DeliveryPluginStateKeys.SmtpDeliveryData);
                string strXapPath = Host.GetHostPath(HostPath.WorkingXap);

                // The same XAP path is passed to SmtpDelivery and is also the only attachment. The
                // reply-to address reuses the user's own address, so replies go back to the
                // sender.
                var delivery = new SmtpDelivery(Host.DestinationPlugin, strXapPath,
                    Host.GetStateItem<DeliveryInitiateReturn>(DeliveryPluginStateKeys.DeliveryInitiateReturn))
                {
                    MailTo = data.DestinationEmailAddress,
                    MailFrom = data.YourEmailAddress,
                    MailReplyTo = data.YourEmailAddress,
                    MailSubject = data.Subject,
                    MailBody = data.Body,
                    MailAttachments = new List<string> { strXapPath }
                };
                delivery.Deliver();

                SetDeliverySuccess();
            }
            catch (Exception ex)
            {
                SetDeliveryFailure(ex);
            }
        }
	}
}
