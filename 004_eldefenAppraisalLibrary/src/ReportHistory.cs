using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

using eldefen.Common.Library;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Library
{
  /// <summary>
  /// Keeps a history file both as an XmlDocument and as a List&lt;HistoryItem&gt;, so the two views
  /// must be kept in step when items are added.
  /// </summary>
  public class ReportHistory
  {
    private XmlDocument m_xDoc;
    private XmlNode m_xMainNode;
    private List<HistoryItem> m_oHistoryObjects;
    private XmlNode m_xHistoryNode;
    private string m_strWinTOTALUser;
    private string m_strHistoryPath;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReportHistory(string strHistoryFile)
    {
      Init(strHistoryFile, true);
    }

    /// <summary>
    /// The append flag is passed in the same position Init takes it, alongside the file path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReportHistory(string strHistoryFile, bool bAppendToFile)
    {
      Init(strHistoryFile, bAppendToFile);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Init(string strHistoryFile, bool bAppendToFile)
    {
      m_strHistoryPath = strHistoryFile;
      m_oHistoryObjects = new List<HistoryItem>();
      m_xDoc = new XmlDocument();

      // Appending keeps the entries already in the file; otherwise the history starts anew and
      // replaces the file at the next Save.
      if (bAppendToFile && File.Exists(strHistoryFile))
        m_xDoc.Load(strHistoryFile);

      m_xMainNode = m_xDoc.DocumentElement;
      if (m_xMainNode == null)
        m_xMainNode = m_xDoc.AppendChild(m_xDoc.CreateElement("ReportHistory"));

      m_xHistoryNode = m_xMainNode.SelectSingleNode("History");
      if (m_xHistoryNode == null)
        m_xHistoryNode = m_xMainNode.AppendChild(m_xDoc.CreateElement("History"));

      foreach (XmlNode xNode in m_xHistoryNode.SelectNodes("HistoryItem"))
      {
        DateTime dtDateAdded;
        DateTime.TryParse(Attribute(xNode, "DateAdded"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtDateAdded);
        m_oHistoryObjects.Add(new HistoryItem(dtDateAdded, Attribute(xNode, "Message"), Attribute(xNode, "WinTOTALUser"), Attribute(xNode, "LocalMachineName")));
      }
    }

    private static string Attribute(XmlNode xNode, string strName)
    {
      XmlNode xAttribute = xNode.Attributes.GetNamedItem(strName);
      return xAttribute == null ? null : xAttribute.Value;
    }

    /// <summary>
    /// The event below declares its own add and remove accessors, so the compiler creates no
    /// backing field. This delegate is declared by hand for that role.
    /// </summary>
    private AlaAction<HistoryItem> m_apHistoryItemAdded;
    /// <summary>
    /// Called when a new history item is added
    /// </summary>
    /// <param name="item">The new history item</param>
    public event AlaAction<HistoryItem> HistoryItemAdded
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      add
      {
        m_apHistoryItemAdded += value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      remove
      {
        m_apHistoryItemAdded -= value;
      }
    }

    /// <summary>
    /// Protected, so a derived class can raise HistoryItemAdded for items it adds itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void OnHistoryItemAdded(HistoryItem item)
    {
      if (m_apHistoryItemAdded != null)
        m_apHistoryItemAdded(item);
    }

    /// <summary>
    /// The WT User logged into WT
    /// </summary>
    public string WinTOTALUser
    {
      // Set-only, so code outside this class can assign the user but cannot read it back.
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        m_strWinTOTALUser = value;
      }
    }

    /// <summary>
    /// List of History Items
    /// </summary>
    public List<HistoryItem> History
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return m_oHistoryObjects;
      }
    }

    /// <summary>
    /// Add a History item to the file
    /// </summary>
    /// <param name="strMessage">The Message history entry</param>
    /// <returns>The newly created history item</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem AddHistoryItem(string strMessage)
    {
      return AddHistoryItem(strMessage, m_strWinTOTALUser);
    }

    /// <summary>
    /// Add a history item to the file
    /// </summary>
    /// <param name="strMessage">The Message history entry</param>
    /// <param name="strWinTOTALUser">The WinTOTAL User</param>
    /// <returns>The newly created history item</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem AddHistoryItem(string strMessage, string strWinTOTALUser)
    {
      return AddHistoryItem(strMessage, strWinTOTALUser, Environment.MachineName);
    }

    /// <summary>
    /// Add a history item to the file
    /// </summary>
    /// <param name="strMessage">The Message history entry</param>
    /// <param name="strWinTOTALUser">The WinTOTAL User</param>
    /// <param name="strLocalMachineName">The Machine Name</param>
    /// <returns>The newly created history item</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem AddHistoryItem(string strMessage, string strWinTOTALUser, string strLocalMachineName)
    {
      return AddHistoryItem(strMessage, strWinTOTALUser, strLocalMachineName, DateTime.Now);
    }

    /// <summary>
    /// Add a history item to the file
    /// </summary>
    /// <param name="strMessage">The Message history entry</param>
    /// <param name="strWinTOTALUser">The WinTOTAL User</param>
    /// <param name="strLocalMachineName">The Machine Name</param>
    /// <param name="dtDateAdded">The Date the item was created</param>
    /// <returns>The newly created history item</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem AddHistoryItem(string strMessage, string strWinTOTALUser, string strLocalMachineName, DateTime dtDateAdded)
    {
      HistoryItem item = new HistoryItem(dtDateAdded, strMessage, strWinTOTALUser, strLocalMachineName);

      XmlElement xItem = m_xDoc.CreateElement("HistoryItem");
      xItem.SetAttribute("DateAdded", dtDateAdded.ToString("o", CultureInfo.InvariantCulture));
      xItem.SetAttribute("Message", strMessage ?? "");
      xItem.SetAttribute("WinTOTALUser", strWinTOTALUser ?? "");
      xItem.SetAttribute("LocalMachineName", strLocalMachineName ?? "");
      m_xHistoryNode.AppendChild(xItem);
      m_oHistoryObjects.Add(item);

      OnHistoryItemAdded(item);
      return item;
    }

    /// <summary>
    /// Save the changes to the file, if any
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Save()
    {
      try
      {
        m_xDoc.Save(m_strHistoryPath);
        return true;
      }
      catch (IOException)
      {
        return false;
      }
      catch (UnauthorizedAccessException)
      {
        return false;
      }
    }
  }
}
