/*
 * Holds the sender, recipient, copy address, subject, body and a PDF-attachment flag for one
 * email.
 */
namespace Mercury.DeliveryPlugin.Common
{
    public class EmailMessageInfo
    {
        public string Sender { get; set; }
        public string Recipient { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool AttachPdf { get; set; }

    }
}
