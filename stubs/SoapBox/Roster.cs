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
        /// <summary>The contact's address as a StandardAddress.</summary>
        public JabberID Contact { get { return JID == null ? null : new StandardAddress(JID.ToString()); } }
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

namespace Coversant.SoapBox.Core.IQ.Roster
{
    /// <summary>
    /// An iq to the user's own server in jabber:iq:roster: a get of the whole roster when Item is
    /// null, else a set of that item (Subscription "remove" takes it off the roster).
    /// </summary>
    public class RosterRequest : Packet
    {
        public RosterItem Item { get; set; }

        public override Packet CreateInstance() { return new RosterRequest { To = From, From = To }; }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("iq", "jabber:client");
            el.SetAttribute("type", Item == null ? "get" : "set");
            el.SetAttribute("id", "roster" + System.Threading.Interlocked.Increment(ref s_nId));
            XmlNode q = el.AppendChild(doc.CreateElement("query", "jabber:iq:roster"));
            if (Item != null)
            {
                XmlElement item = (XmlElement)q.AppendChild(doc.CreateElement("item", "jabber:iq:roster"));
                item.SetAttribute("jid", Item.JID.ToSoapBoxID());
                if (!string.IsNullOrEmpty(Item.Name)) item.SetAttribute("name", Item.Name);
                if (Item.Subscription == "remove") item.SetAttribute("subscription", "remove");
            }
            return el;
        }

        static int s_nId;
    }
}
