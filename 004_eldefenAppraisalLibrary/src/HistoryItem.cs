using System;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Library
{
  /// <summary>
  /// A single entry of a report history
  /// </summary>
  public class HistoryItem
  {
    /// <summary>
    /// DateTime is a value type, so this field is never null. An unset value equals
    /// DateTime.MinValue.
    /// </summary>
    private DateTime m_dtDateAdded;
    private string m_strMessage;
    private string m_strWinTOTALUser;
    private string m_strLocalMachineName;

    /// <summary>
    /// Takes only the message and user. Date and machine name are not parameters of this form.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem(string strMessage, string strWinTOTALUser)
    {
    }

    /// <summary>
    /// Every field is given explicitly, so an entry can be built with a date and machine name other
    /// than the current ones.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HistoryItem(DateTime dtDateAdded, string strMessage, string strWinTOTALUser, string strLocalMachineName)
    {
    }

    public DateTime DateAdded
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return default(DateTime);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public string Message
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public string WinTOTALUser
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public string LocalMachineName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return null;
    }
  }
}
