// Stand-in for Coversant.SoapBox.Core.IQ.Roster (XMPP client library): the roster answer.
using System.Xml;
using Coversant.SoapBox.Core;

namespace Coversant.SoapBox.Core.IQ.Roster
{
    public class RosterItem
    {
        public JabberID JID { get; set; }
        public string Name { get; set; }
        public string Subscription { get; set; }
    }

    /// <summary>An iq result in the jabber:iq:roster namespace.</summary>
    public class RosterResponse : Packet
    {
        public RosterItem[] RosterItems { get; set; } = new RosterItem[0];

        public override Packet CreateInstance() { return new RosterResponse { To = From, From = To }; }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("iq", "jabber:client");
            WriteAddressing(el);
            el.SetAttribute("type", "result");
            XmlNode q = el.AppendChild(doc.CreateElement("query", "jabber:iq:roster"));
            foreach (RosterItem ri in RosterItems)
            {
                XmlElement item = (XmlElement)q.AppendChild(doc.CreateElement("item", "jabber:iq:roster"));
                item.SetAttribute("jid", ri.JID.ToString());
                if (ri.Name != null) item.SetAttribute("name", ri.Name);
                if (ri.Subscription != null) item.SetAttribute("subscription", ri.Subscription);
            }
            return el;
        }
    }
}
