using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;
using eldefen.Mercury.Library.MercuryDesktopSvc;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    /// <summary>
    /// <para>Class that validates events for email delivery.</para>
    /// </summary>
    public class EmailDelivery : DeliveryBase
    {
        /// <summary>
        /// Message to send. It should be set before Deliver is called.
        /// </summary>
        private EmailMessage m_emailMessage;
        /// <summary>
        /// Must match a job name in the configured CAML file, otherwise the job cannot be found.
        /// </summary>
        private string m_strMailJobName;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailDelivery"/> class.
        /// </summary>
        /// <param name="destinationPlugin">Destination plugin specified in the XML configuration file.</param>
        public EmailDelivery(AvailablePlugin destinationPlugin, string strXapPath, DeliveryInitiateReturn diReturn)
            : base(destinationPlugin, strXapPath, diReturn)
        {
        }

        /// <summary>
        /// Gets or sets the email message.
        /// </summary>
        /// <value>
        /// The email message.
        /// </value>
        public EmailMessage Message
        {
            get { return m_emailMessage; }
            set { m_emailMessage = value; }
        }

        /// <summary>
        /// Gets or sets the name of the job as it appears in the CAML file configured in the XML.
        /// </summary>
        /// <value>
        /// The name of the job.
        /// </value>
        public string JobName
        {
            get { return m_strMailJobName; }
            set { m_strMailJobName = value; }
        }

        /// <summary>
        /// Starts the delivery.
        /// </summary>
        public override void Deliver()
        {
        }
    }
}
