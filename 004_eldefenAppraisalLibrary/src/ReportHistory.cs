using System;
using System.Collections.Generic;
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
    }

    /// <summary>
    /// The append flag is passed in the same position Init takes it, alongside the file path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReportHistory(string strHistoryFile, bool bAppendToFile)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Init(string strHistoryFile, bool bAppendToFile)
    {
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
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      remove
      {
      }
    }

    /// <summary>
    /// Protected, so a derived class can raise HistoryItemAdded for items it adds itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void OnHistoryItemAdded(HistoryItem item)
    {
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
        return null;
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
      return null;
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
      return null;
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
      return null;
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
      return null;
    }

    /// <summary>
    /// Save the changes to the file, if any
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Save()
    {
      return false;
    }
  }
}
