/*
 * A request packet that carries no values of its own and asks a colleague for the list of files
 * they share. GetProperties writes an empty FileListRequest element under the properties node.
 * MatchesXML recognizes incoming XML by that same element, on top of the base class's match.
 */
using System.Xml;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Message;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
  /// <summary>
  /// Asks a colleague for the list of files shared with the user; the answer is a
  /// clsFileListResponse.
  /// </summary>
  [AsynchronousPacketAttribute(typeof(NormalMessagePacket))]
  public partial class clsFileListRequest : AbstractMessagePacket
  {
    private const string NAMESPACE = "http://xsites.example/xsitesdesktop/plugins/chat/classes/clsfilelistrequest";

    public clsFileListRequest() : base(NAMESPACE) { }

    public clsFileListRequest(JabberID toJID, JabberID fromJID) : base(NAMESPACE)
    {
      SetAddressing(toJID, fromJID);
    }

    public override Packet CreateInstance()
    {
      return new clsFileListRequest(FromJID, ToJID);
    }

    public override void GetProperties(XmlNode properties)
    {
      properties.AppendChild(properties.OwnerDocument.CreateElement("FileListRequest"));
    }

    public override bool MatchesXML(XmlDocument XML)
    {
      return base.MatchesXML(XML) && XML.DocumentElement["Properties"]["FileListRequest"] != null;
    }

    /// <summary>
    /// Nothing is read back, since the request carries no values beyond its marker element.
    /// </summary>
    public override void SetProperties(XmlNode properties)
    {
    }
  }
}
