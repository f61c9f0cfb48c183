using System.Xml;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Message;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
  /// <summary>
  /// Tells a colleague that the user is typing; it carries nothing but its addressing, like the
  /// file packets beside it.
  /// </summary>
  [AsynchronousPacketAttribute(typeof(NormalMessagePacket))]
  public class clsTypingPacket : AbstractMessagePacket
  {
    private const string NAMESPACE = "http://xsites.example/xsitesdesktop/plugins/chat/classes/clstypingpacket";

    public clsTypingPacket() : base(NAMESPACE) { }

    public clsTypingPacket(JabberID toJID, JabberID fromJID) : base(NAMESPACE)
    {
      SetAddressing(toJID, fromJID);
    }

    public override Packet CreateInstance()
    {
      return new clsTypingPacket(FromJID, ToJID);
    }

    public override void GetProperties(XmlNode properties)
    {
      properties.AppendChild(properties.OwnerDocument.CreateElement("Typing"));
    }

    public override bool MatchesXML(XmlDocument XML)
    {
      return base.MatchesXML(XML) && XML.DocumentElement["Properties"]["Typing"] != null;
    }

    public override void SetProperties(XmlNode properties)
    {
    }
  }
}
