// Stand-in for Coversant.SoapBox.Core.Message (XMPP client library): message stanzas, and the base
// of the plug-in's own packets, which travel as an extension element inside a normal message.
using System.Xml;
using Coversant.SoapBox.Core;

namespace Coversant.SoapBox.Core.Message
{
    /// <summary>A message stanza with a body.</summary>
    public class NormalMessagePacket : Packet
    {
        protected virtual string MessageType { get { return "normal"; } }
        public string Body { get; set; }

        public override Packet CreateInstance()
        {
            NormalMessagePacket p = (NormalMessagePacket)System.Activator.CreateInstance(GetType());
            p.SetAddressing(From, To);
            return p;
        }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("message", "jabber:client");
            WriteAddressing(el);
            el.SetAttribute("type", MessageType);
            if (Body != null)
                el.AppendChild(doc.CreateElement("body", "jabber:client")).InnerText = Body;
            return el;
        }
    }

    public class ChatMessagePacket : NormalMessagePacket
    {
        protected override string MessageType { get { return "chat"; } }
    }

    /// <summary>
    /// A packet of the application's own: its properties are written under
    /// &lt;x xmlns="namespace"&gt;&lt;Properties&gt; inside a normal message.
    /// </summary>
    public abstract class AbstractMessagePacket : Packet
    {
        public string Namespace { get; private set; }

        protected AbstractMessagePacket(string ns) { Namespace = ns; }

        public abstract void GetProperties(XmlNode properties);
        public abstract void SetProperties(XmlNode properties);

        /// <summary>True when the document's root is this packet's extension element.</summary>
        public virtual bool MatchesXML(XmlDocument XML)
        {
            XmlElement root = XML.DocumentElement;
            return root != null && root.LocalName == "x" && root.NamespaceURI == Namespace && root["Properties"] != null;
        }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("message", "jabber:client");
            WriteAddressing(el);
            el.SetAttribute("type", "normal");
            XmlElement x = (XmlElement)el.AppendChild(doc.CreateElement("x", Namespace));
            GetProperties(x.AppendChild(doc.CreateElement("Properties", Namespace)));
            return el;
        }

        /// <summary>Reads a received message stanza into this packet, if it carries this packet's element.</summary>
        public bool FromXml(XmlElement message)
        {
            XmlDocument doc = new XmlDocument();
            foreach (XmlNode n in message.ChildNodes)
                if (n is XmlElement && n.LocalName == "x" && n.NamespaceURI == Namespace)
                    doc.AppendChild(doc.ImportNode(n, true));
            if (doc.DocumentElement == null || !MatchesXML(doc))
                return false;
            ReadAddressing(message);
            SetProperties(doc.DocumentElement["Properties"]);
            return true;
        }
    }
}
