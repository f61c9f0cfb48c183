namespace ReportLibrary.Engines.Reporting.Commands
{
  /// <summary>
  /// 
  /// </summary>
  public class EditInnerUndo
  {
    #region ENUM_ActionTypes

    /// <summary>
    /// 
    /// </summary>
    public enum ActionTypes
    {
      Typing,
      Paste,
      Cut,
      BackspaceOrDelete,
      Redo
    }

    #endregion
    #region MemberVars

    /// <summary>
    /// "Before" values describe the editor state before the action, and "after" values describe it
    /// once the action has been applied.
    /// </summary>
    int m_iSelectionStart,      // before.
      m_iSelectionLength,     // before.
      m_iNewContentLength,    // after.
      m_iCaretIndex,          // before.  After the end of a stretch of typing.
      m_iRunningCaretIndex;   // after. After each typed character that has followed this action.

    // This is the content that will be replaced.
    EditContent m_ReplacedContent;

    /// <summary>
    /// A new instance starts as Typing, the first enum member, until ActionType is set.
    /// </summary>
    ActionTypes m_ActionType;

    #endregion
    #region Properties

    /// <summary>
    /// 
    /// </summary>
    public int SelectionStart
    {
      set
      {
        m_iSelectionStart = value;
      }
      get
      {
        return m_iSelectionStart;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int SelectionLength
    {
      set
      {
        m_iSelectionLength = value;
      }
      get
      {
        return m_iSelectionLength;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int CaretIndex
    {
      set
      {
        m_iCaretIndex = value;
      }
      get
      {
        return m_iCaretIndex;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int NewContentLength
    {
      set
      {
        m_iNewContentLength = value;
      }
      get
      {
        return m_iNewContentLength;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public EditContent ReplacedContent
    {
      set
      {
        m_ReplacedContent = value;
      }
      get
      {
        return m_ReplacedContent;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public ActionTypes ActionType
    {
      set
      {
        m_ActionType = value;
      }
      get
      {
        return m_ActionType;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int RunningCaretIndex
    {
      set
      {
        m_iRunningCaretIndex = value;
      }
      get
      {
        return m_iRunningCaretIndex;
      }
    }

    #endregion
    #region Methods

    /// <summary>
    /// 
    /// </summary>
    public EditInnerUndo()
    {
    }

    #endregion
  }
}
