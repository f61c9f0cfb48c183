using Mercury.Orders;

namespace Mercury.DeliveryPlugin.Common
{
    public static partial class DeliveryPluginUtility
    {
        /// <summary>
        /// The Mercury orders the delivery works on: the host hands in its orders list
        /// (IDeliveryPluginHost.MercOrders, signed in as its Mercury user) when it starts.
        /// </summary>
        public static MercOrders Orders { get; set; }
    }
}
