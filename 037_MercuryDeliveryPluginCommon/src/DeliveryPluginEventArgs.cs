/*
 * Event data that pairs an event id with an untyped payload; as a CancelEventArgs it also carries
 * a Cancel flag that handlers can set.
 */
using System.ComponentModel;

namespace Mercury.DeliveryPlugin.Common
{
    public class DeliveryPluginEventArgs : CancelEventArgs
    {
        public DeliveryPluginEventIds Id { get; set; }

        public object Data { get; set; }


        public DeliveryPluginEventArgs()
        {
        }

        public DeliveryPluginEventArgs(DeliveryPluginEventIds id, object data)
        {
            Id = id;
            Data = data;
        }
    }
}
