// Stand-in for Coversant.SoapBox.Core.Presence (XMPP client library): presence stanzas.
using System.Xml;
using Coversant.SoapBox.Core;

namespace Coversant.SoapBox.Core.Presence
{
    public class PresencePacket : Packet
    {
        /// <summary>The presence type attribute (null for available).</summary>
        protected virtual string PresenceType { get { return null; } }
        public string Show { get; set; }
        public string Status { get; set; }

        public override Packet CreateInstance()
        {
            PresencePacket p = (PresencePacket)System.Activator.CreateInstance(GetType());
            p.SetAddressing(From, To);
            return p;
        }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("presence", "jabber:client");
            WriteAddressing(el);
            if (PresenceType != null) el.SetAttribute("type", PresenceType);
            if (Show != null) el.AppendChild(doc.CreateElement("show", "jabber:client")).InnerText = Show;
            if (Status != null) el.AppendChild(doc.CreateElement("status", "jabber:client")).InnerText = Status;
            return el;
        }
    }

    public class AvailableRequest : PresencePacket { }
    public class SubscribeRequest : PresencePacket { protected override string PresenceType { get { return "subscribe"; } } }
    public class SubscribedResponse : PresencePacket { protected override string PresenceType { get { return "subscribed"; } } }
    public class UnsubscribedResponse : PresencePacket { protected override string PresenceType { get { return "unsubscribed"; } } }
    /// <summary>The contact went offline (presence type unavailable).</summary>
    public class UnavailableRequest : PresencePacket { protected override string PresenceType { get { return "unavailable"; } } }
}
