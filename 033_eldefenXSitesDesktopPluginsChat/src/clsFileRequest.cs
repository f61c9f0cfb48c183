#region Using directives

using System.Xml;

using Coversant.SoapBox.Base;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Message;

#endregion

namespace eldefen.XSitesDesktop.Plugins.Chat
{
  /// <summary>
  /// This encapsulates a request to a remote user
  /// </summary>
  [AsynchronousPacketAttribute(typeof(NormalMessagePacket))]
  public partial class clsFileRequest : AbstractMessagePacket
  {
    #region Fields (2) 

    private const string NAMESPACE = "http://xsites.example/xsitesdesktop/plugins/chat/classes/clsfilerequest";
    private string m_strFile;

    #endregion Fields 

    #region Constructors (2) 

    public clsFileRequest()
      : base(NAMESPACE)
    {}

    /// <summary>
    /// Carries one file name as given; no path or existence check is made here.
    /// </summary>
    public clsFileRequest(JabberID toJID, JabberID fromJID, string strFile)
      : base(NAMESPACE)
    {
      m_strFile = strFile;

      SetAddressing(toJID, fromJID);
    }

    #endregion Constructors 

    #region Properties (1) 

    public string File
    {
      get { return m_strFile; }
    }

    #endregion Properties 

    #region Methods (4) 

    // Public Methods (4) 

    /// <summary>
    /// Creates a new clsFileRequest, that has JabberIDs
    /// set to swap the to/from of the current instance.
    /// </summary>
    /// <returns></returns>
    public override Packet CreateInstance()
    {
      // The file name carries over unchanged; only the addressing is reversed.
      return new clsFileRequest(FromJID, ToJID, m_strFile);
    }

    public override void GetProperties(XmlNode properties)
    {
      // Sent as a FileRequest element with a File attribute; SetProperties reads the File
      // attribute back, so renaming one side needs the other to follow.
      XmlNode node = properties.AppendChild(properties.OwnerDocument.CreateElement("FileRequest"));
      XmlAttribute atrib = node.Attributes.Append(properties.OwnerDocument.CreateAttribute("File"));
      atrib.Value = m_strFile;
    }

    /// <summary>
    /// Accepts whatever the base check accepts; the file name is not inspected.
    /// </summary>
    public override bool MatchesXML(XmlDocument XML)
    {
      //  Check the root element is what we expect.
      if (!base.MatchesXML(XML))
      {
        return false;
      }

      return true;
    }

    public override void SetProperties(XmlNode properties)
    {
      // The File attribute of the FileRequest element GetProperties writes; missing, an empty
      // string.
      m_strFile = ((XmlElement)properties["FileRequest"]).GetAttribute("File");
    }

    #endregion Methods 
  }
}
