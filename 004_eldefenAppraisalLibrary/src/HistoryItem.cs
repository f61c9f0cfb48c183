/*
 * Holds one entry of a report history: when it was added, its message, the user and the machine it
 * came from. ReportHistory builds these both when reading entries from its XML file and when
 * adding new ones. All four fields stay settable after construction, with no checks on the values.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Library
{
  /// <summary>
  /// A single entry of a report history
  /// </summary>
  public class HistoryItem
  {
    private DateTime m_dtDateAdded;
    private string m_strMessage;
    private string m_strWinTOTALUser;
    private string m_strLocalMachineName;

    /// <summary>
    /// Stamps the entry with the local clock and this computer's name, then hands off to the
    /// four-argument constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem(string strMessage, string strWinTOTALUser)
      : this(DateTime.Now, strMessage, strWinTOTALUser, Environment.MachineName)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem(DateTime dtDateAdded, string strMessage, string strWinTOTALUser, string strLocalMachineName)
    {
      m_dtDateAdded = dtDateAdded;
      m_strMessage = strMessage;
      m_strWinTOTALUser = strWinTOTALUser;
      m_strLocalMachineName = strLocalMachineName;
    }

    public DateTime DateAdded
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return m_dtDateAdded;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        m_dtDateAdded = value;
      }
    }

    public string Message
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return m_strMessage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        m_strMessage = value;
      }
    }

    public string WinTOTALUser
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return m_strWinTOTALUser;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        m_strWinTOTALUser = value;
      }
    }

    public string LocalMachineName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return m_strLocalMachineName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        m_strLocalMachineName = value;
      }
    }

    /// <summary>
    /// The date takes the current culture's format and a null field shows as nothing, so message
    /// "Opened", user "u1" and machine "PC1" give "&lt;date&gt; - Opened (u1, PC1)".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return m_dtDateAdded.ToString() + " - " + m_strMessage + " (" + m_strWinTOTALUser + ", " + m_strLocalMachineName + ")";
    }
  }
}
