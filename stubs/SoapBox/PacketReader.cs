// Stand-in for Coversant.SoapBox's packet factory (XMPP client library): reads a received stanza
// as a packet of a given kind, or null when the stanza is not of that kind.
using System;
using System.Collections.Generic;
using System.Xml;
using Coversant.SoapBox.Core.IQ.Roster;
using Coversant.SoapBox.Core.Message;
using Coversant.SoapBox.Core.Presence;

namespace Coversant.SoapBox.Core
{
    internal static class PacketReader
    {
        static readonly Dictionary<string, Type> PresenceTypes = new Dictionary<string, Type>
        {
            { "", typeof(PresencePacket) }, { "subscribe", typeof(SubscribeRequest) },
            { "subscribed", typeof(SubscribedResponse) }, { "unsubscribed", typeof(UnsubscribedResponse) },
            { "unavailable", typeof(UnavailableRequest) },
        };

        static string Child(XmlElement el, string name)
        {
            foreach (XmlNode n in el.ChildNodes)
                if (n is XmlElement && n.LocalName == name) return n.InnerText;
            return null;
        }

        public static Packet Read(Type type, XmlElement el)
        {
            string stanzaType = el.GetAttribute("type");
            if (typeof(AbstractMessagePacket).IsAssignableFrom(type))
            {
                if (el.LocalName != "message") return null;
                AbstractMessagePacket p = (AbstractMessagePacket)Activator.CreateInstance(type);
                return p.FromXml(el) ? p : null;
            }
            Packet packet = null;
            if (typeof(NormalMessagePacket).IsAssignableFrom(type) && el.LocalName == "message" && Child(el, "body") != null
                && (stanzaType == "chat") == typeof(ChatMessagePacket).IsAssignableFrom(type))
                packet = new NormalMessagePacket().GetType() == type ? new NormalMessagePacket { Body = Child(el, "body") } : new ChatMessagePacket { Body = Child(el, "body") };
            else if (typeof(PresencePacket).IsAssignableFrom(type) && el.LocalName == "presence"
                && PresenceTypes.TryGetValue(stanzaType, out Type t) && type.IsAssignableFrom(t))
                packet = new PresencePacket().GetType() == t ? new PresencePacket { Show = Child(el, "show"), Status = Child(el, "status") } : (Packet)Activator.CreateInstance(t);
            else if (type == typeof(RosterResponse) && el.LocalName == "iq" && (stanzaType == "result" || stanzaType == "set"))
            {
                XmlNodeList items = el.GetElementsByTagName("item", "jabber:iq:roster");
                if (el.GetElementsByTagName("query", "jabber:iq:roster").Count == 0) return null;
                List<RosterItem> list = new List<RosterItem>();
                foreach (XmlElement i in items)
                    list.Add(new RosterItem { JID = new JabberID(i.GetAttribute("jid")), Name = i.GetAttribute("name"), Subscription = i.GetAttribute("subscription") });
                packet = new RosterResponse { RosterItems = list.ToArray() };
            }
            if (packet == null) return null;
            if (el.HasAttribute("to")) packet.To = new JabberID(el.GetAttribute("to"));
            if (el.HasAttribute("from")) packet.From = new JabberID(el.GetAttribute("from"));
            return packet;
        }
    }
}
