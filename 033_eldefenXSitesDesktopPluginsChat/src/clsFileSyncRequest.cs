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
  public class clsFileSyncRequest : AbstractMessagePacket
  {
    #region Fields (2)

    private const string NAMESPACE = "http://xsites.example/xsitesdesktop/plugins/chat/classes/clsfilesyncrequest";
    private List<FileListItem> m_oFileList = new List<FileListItem>();

    #endregion Fields

    #region Constructors (2)

    public clsFileSyncRequest() : base(NAMESPACE)
    {
    }

    public clsFileSyncRequest(JabberID toJID, JabberID fromJID)
      : base(NAMESPACE)
    {
      SetAddressing(toJID, fromJID);
    }

    #endregion Constructors

    #region Properties (1) 

    public List<FileListItem> FileList
    {
      get { return m_oFileList; }
    }

    #endregion Properties 

    #region Methods (8) 

    // Public Methods (5) 

    /// <summary>
    /// Creates a new clsFileSyncRequest, that has JabberIDs
    /// set to swap the to/from of the current instance.
    /// </summary>
    /// <returns></returns>
    public override Packet CreateInstance()
    {
      // The reply starts with an empty list; entries are not copied.
      return new clsFileSyncRequest(FromJID, ToJID);
    }

    /// <summary>
    /// Add a file the file list request packet
    /// </summary>
    /// <param name="strFileName">name of file</param>
    /// <param name="dtModifiedDate">date</param>
    public void AddFile(string strFileName, DateTime dtModifiedDate)
    {
      FileListItem item;

      item = new FileListItem();
      item.FileName = strFileName;
      item.Modified = dtModifiedDate;

      // Duplicates are not rejected; Contains and DateMatches stop at the first entry with a
      // matching name.
      m_oFileList.Add(item);
    }

    public override void GetProperties(XmlNode properties)
    {
      XmlNode node = properties.AppendChild(properties.OwnerDocument.CreateElement("FileSyncRequest"));

      // An empty list is written as xsi:nil="true" with no File children, which SetProperties
      // recognises by that marker.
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
          // Written with DateTime.ToString and read back with DateTime.Parse, so both ends rely on
          // the current culture's date format.
          atrib.Value = m_oFileList[i].Modified.ToString();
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

      return XML.DocumentElement["Properties"]["FileSyncRequest"] != null;
    }

    public override void SetProperties(XmlNode properties)
    {
      XmlNode node = properties["FileSyncRequest"];

      // Entries are read only when the element carries no xsi:nil marker (an empty list).
      if (node.Attributes["xsi:nil"] == null)
      {
        foreach (XmlNode n in node)
        {
          FileListItem item = new FileListItem();
          // Every child is taken as a File entry; a missing Name or Modified attribute throws
          // NullReferenceException.
          item.FileName = n.Attributes["Name"].Value;
          item.Modified = DateTime.Parse(n.Attributes["Modified"].Value);

          m_oFileList.Add(item);
        }
      }
    }

    public bool Contains(string strFile)
    {
      foreach (FileListItem item in m_oFileList)
      {
        // Names compare case-insensitively, so "Report.DOC" matches "report.doc".
        if (String.Compare(item.FileName, strFile, true) == 0)
        {
          return true;
        }
      }

      return false;
    }

    public bool DateMatches(string strFile, DateTime dt)
    {
      foreach (FileListItem item in m_oFileList)
      {
        if (String.Compare(item.FileName, strFile, true) == 0)
        {
          // Only the first name match counts, and the DateTime values must be equal to the tick;
          // an absent name also returns false.
          return (item.Modified == dt);
        }
      }

      return false;
    }

    #endregion Methods 

    #region Structs (1) 

    public struct FileListItem
    {
      /// <summary>
      /// Name of the file
      /// </summary>
      public string FileName;

      /// <summary>
      /// last modified date
      /// </summary>
      public DateTime Modified;
    }

    #endregion Structs 
  }
}
