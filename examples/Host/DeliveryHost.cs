using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Mercury.DeliveryPlugin.Common;

namespace eldefen.Examples.Host
{
    /// <summary>
    /// The delivery wizard's part (021, the host of the delivery plug-ins, is not in the build): the
    /// host's View with the tracking data of the report delivered. Any other member of the host
    /// contract is refused.
    /// </summary>
    class DeliveryHost : RealProxy
    {
        public DeliveryHostView View { get; } = new DeliveryHostView();

        public DeliveryHost() : base(typeof(IDeliveryPluginHost)) { }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            if (call.MethodName != "get_View")
                throw new NotSupportedException("the example host holds only the delivery view: " + call.MethodName);
            return new ReturnMessage(View, null, 0, call.LogicalCallContext, call);
        }
    }
}
