#region Using directives

using System;
using System.Collections.Generic;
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
  public partial class clsFileListResponse : AbstractMessagePacket
  {
    #region Fields (2) 

    private const string NAMESPACE = "http://xsites.example/xsitesdesktop/plugins/chat/classes/clsfilelistresponse";
    private List<RequestItem> m_oFileList = new List<RequestItem>();

    #endregion Fields 

    #region Constructors (2) 

    public clsFileListResponse()
      : base(NAMESPACE)
    {}

    public clsFileListResponse(JabberID toJID, JabberID fromJID)
      : base(NAMESPACE)
    {
      SetAddressing(toJID, fromJID);
    }

    #endregion Constructors 

    #region Properties (1) 

    public List<RequestItem> FileList
    {
      get { return m_oFileList; }
    }

    #endregion Properties 

    #region Methods (9) 

    // Public Methods (5) 

    /// <summary>
    /// Creates a new clsFileListResponse, that has JabberIDs
    /// set to swap the to/from of the current instance.
    /// </summary>
    /// <returns></returns>
    public override Packet CreateInstance()
    {
      // The reply starts with an empty list; entries are not copied.
      return new clsFileListResponse(FromJID, ToJID);
    }

    /// <summary>
    /// Add a file the file list request packet
    /// </summary>
    /// <param name="strFileName">name of file</param>
    /// <param name="dtModifiedDate">date</param>
    public void AddFile(string strFileName, DateTime dtModifiedDate, long nFileSize)
    {
      RequestItem item;

      item = new RequestItem();
      item.FileName = strFileName;
      item.Modified = dtModifiedDate;
      item.FileSize = nFileSize;

      // Duplicates are not rejected; entries are written in the order they were added.
      m_oFileList.Add(item);
    }

    public override void GetProperties(XmlNode properties)
    {
      XmlNode node = properties.AppendChild(properties.OwnerDocument.CreateElement("FileListResponse"));

      // With a null list the FileListResponse element is written with neither children nor the
      // xsi:nil marker.
      if (m_oFileList != null)
      {
        // An empty list is written as xsi:nil="true", which SetProperties recognises by that
        // marker.
        if (m_oFileList.Count == 0)
        {
          XmlAttribute atrib = node.Attributes.Append(properties.OwnerDocument.CreateAttribute("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance"));
          atrib.Value = "true";
        }
        else
        {
          int i;

          for (i = 0; i < m_oFileList.Count; ++i)
          {
            XmlNode fileNode = node.AppendChild(properties.OwnerDocument.CreateElement("File"));

            XmlAttribute atrib = fileNode.Attributes.Append(properties.OwnerDocument.CreateAttribute("Name"));
            atrib.Value = m_oFileList[i].FileName;

            atrib = fileNode.Attributes.Append(properties.OwnerDocument.CreateAttribute("Modified"));
            atrib.Value = m_oFileList[i].Modified.ToString();

            atrib = fileNode.Attributes.Append(properties.OwnerDocument.CreateAttribute("Size"));
            // Size is written in plain digits and parsed with Int64.Parse, e.g. 20480 round-trips
            // as "20480".
            atrib.Value = m_oFileList[i].FileSize.ToString();
          }
        }
      }
    }

    public override bool MatchesXML(XmlDocument XML)
    {
      //  Check the root element is what we expect.
      if (!base.MatchesXML(XML))
      {
        return false;
      }

      return XML.DocumentElement["Properties"]["FileListResponse"] != null;
    }

    public override void SetProperties(XmlNode properties)
    {
      XmlNode node = properties["FileListResponse"];

      // Entries are read only when the element carries no xsi:nil marker (an empty list).
      if (node.Attributes["xsi:nil"] == null)
      {
        foreach (XmlNode n in node)
        {
          RequestItem item = new RequestItem();
          // Every child is taken as a File entry; a missing Name, Modified or Size attribute
          // throws NullReferenceException.
          item.FileName = n.Attributes["Name"].Value;
          item.Modified = DateTime.Parse(n.Attributes["Modified"].Value);
          item.FileSize = Int64.Parse(n.Attributes["Size"].Value);

          m_oFileList.Add(item);
        }
      }
    }

    #endregion Methods 

    #region Structs (1) 

    /// <summary>
    /// Item that goes in FileList Response
    /// </summary>
    public struct RequestItem
    {
      #region Fields (3) 

      /// <summary>
      /// Name of the file
      /// </summary>
      public string FileName;

      /// <summary>
      /// File size
      /// </summary>
      public long FileSize;

      /// <summary>
      /// last modified date
      /// </summary>
      public DateTime Modified;

      #endregion Fields 
    }

    #endregion Structs 
  }
}
