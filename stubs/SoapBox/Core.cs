// Stand-in for Coversant.SoapBox.Core (XMPP client library): addresses, packets and the packet
// handler delegate the chat plug-in calls.
using System;
using System.Xml;

namespace Coversant.SoapBox.Core
{
    /// <summary>An XMPP address, user@server/resource.</summary>
    public class JabberID
    {
        public string UserName { get; set; }
        public string Server { get; set; }
        public string Resource { get; set; }

        public JabberID() { }
        public JabberID(string jid) { FromString(jid); }

        public void FromString(string jid)
        {
            jid = jid ?? "";
            int slash = jid.IndexOf('/');
            Resource = slash >= 0 ? jid.Substring(slash + 1) : null;
            string bare = slash >= 0 ? jid.Substring(0, slash) : jid;
            int at = bare.IndexOf('@');
            UserName = at >= 0 ? bare.Substring(0, at) : null;
            Server = at >= 0 ? bare.Substring(at + 1) : bare;
        }

        /// <summary>The bare address, user@server.</summary>
        public string ToSoapBoxID()
        {
            return string.IsNullOrEmpty(UserName) ? Server : UserName + "@" + Server;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Resource) ? ToSoapBoxID() : ToSoapBoxID() + "/" + Resource;
        }
    }

    /// <summary>An XMPP stanza: the addresses, and its XML.</summary>
    public abstract class Packet
    {
        public JabberID To { get; set; }
        public JabberID From { get; set; }
        public JabberID ToJID { get { return To; } }
        public JabberID FromJID { get { return From; } }

        public void SetAddressing(JabberID toJID, JabberID fromJID)
        {
            To = toJID;
            From = fromJID;
        }

        /// <summary>A new packet of the same kind, addressed as the reply.</summary>
        public abstract Packet CreateInstance();

        /// <summary>The stanza as XML.</summary>
        public abstract XmlElement ToXml(XmlDocument doc);

        protected void WriteAddressing(XmlElement el)
        {
            if (To != null) el.SetAttribute("to", To.ToString());
            if (From != null) el.SetAttribute("from", From.ToString());
        }

        protected void ReadAddressing(XmlElement el)
        {
            if (el.HasAttribute("to")) To = new JabberID(el.GetAttribute("to"));
            if (el.HasAttribute("from")) From = new JabberID(el.GetAttribute("from"));
        }

        public override string ToString()
        {
            return ToXml(new XmlDocument()).OuterXml;
        }
    }

    public static class PacketFactory
    {
        public delegate void PacketReceivedDelegate(Packet p);
    }

    /// <summary>Marks a packet class as carried inside packets of the given kind.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AsynchronousPacketAttribute : Attribute
    {
        public Type PacketType { get; private set; }
        public AsynchronousPacketAttribute(Type packetType) { PacketType = packetType; }
    }
}

namespace Coversant.SoapBox.Core
{
    /// <summary>An address read as user ID (the part before @), server and resource.</summary>
    public class StandardAddress : JabberID
    {
        public StandardAddress(string jid) : base(jid) { }
        public string UserID { get { return UserName; } }
    }
}
