using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    /// <summary>
    /// <para>Class that validates events for external delivery.</para>
    /// </summary>
    public class ExternalDelivery : DeliveryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalDelivery"/> class.
        /// </summary>
        /// <param name="destinationPlugin">Destination plugin specified in the XML configuration file.</param>
        public ExternalDelivery(AvailablePlugin destinationPlugin, string strXapPath, DeliveryInitiateReturn diReturn)
            : base(null, null, null)
        {
        }

        /// <summary>
        /// <para>Starts delivery.</para>
        /// </summary>
        public override void Deliver()
        {
        }
    }
}
