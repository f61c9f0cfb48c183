// CurrentFieldIdChangedEventArgs.cs implements CurrentFieldIdChangedEventArgs

using System;
using ReportLibrary.Engines.Reporting.Commands;


// ----------------------------------------------------------------------------
namespace ReportLibrary.Engines.Reporting
{
  /// <summary lang="en-us">
  /// This class repreents an event produced when a current field changed.
  /// </summary>
  public class CurrentFieldIdChangedEventArgs : EventArgs
  {
    #region -- Data ---------------------------------------------

    /// <summary>
    /// The five fields below are readonly and only assigned in the constructor, so one instance
    /// describes a single change that handlers cannot alter.
    /// </summary>
    private readonly EngineNavigation navigation;

    private readonly BaseFieldCommand previousField;

    /// <summary>
    /// The field is identified by Guid, not by reference, so a receiver has to look up the command
    /// itself; Guid.Empty is stored as given.
    /// </summary>
    private readonly Guid newFieldId;

    /// <summary>
    /// Stored without any check, so null or an empty group name reaches handlers as given.
    /// </summary>
    private readonly string currentGroup;

    /// <summary>
    /// Passed through so that handlers decide whether to scroll; nothing here acts on it.
    /// </summary>
    private readonly bool scrollToField;

    /// <summary lang="en-us">
    /// Command that the popup we're coming from had for a parent before the transition.
    /// </summary>
    private BaseCommand m_BeforePopupParent;


    /// <summary lang="en-us">
    /// Command that was the parent to the popup page.
    /// </summary>
    private BaseCommand m_CurrentPopupParent;

    #endregion


    #region -- Properties ---------------------------------------

    public EngineNavigation Navigation
    {
      get { return navigation; }
    }

    /// <summary>
    /// May be null when the constructor was given no previous field, so handlers should test it
    /// before use.
    /// </summary>
    public BaseFieldCommand PreviousField
    {
      get { return previousField; }
    }

    public Guid NewFieldId
    {
      get { return newFieldId; }
    }

    public string CurrentGroup
    {
      get { return currentGroup; }
    }

    public bool ScrollToField
    {
      get { return scrollToField; }
    }

    /// <summary lang="en-us">
    /// Get or set the property for the command that the popup we're coming from had for a parent before the transition.
    /// </summary>
    public BaseCommand PreviousPagePopup
    {
      // Unlike the constructor values, both popup parents are settable after creation and start as
      // null, so a handler may fill them in for later handlers to read.
      get { return m_BeforePopupParent; }
      set { m_BeforePopupParent = value; }
    }

    /// <summary lang="en-us">
    /// Gets or sets the property for the command that was the parent to the popup page.
    /// </summary>
    public BaseCommand CurrentPagePopup
    {
      get { return m_CurrentPopupParent; }
      set { m_CurrentPopupParent = value; }
    }

    #endregion


    #region -- Construction, Initialization, Destruction --------

    /// <summary>
    /// None of the arguments is validated, so nulls reach handlers unchanged.
    /// </summary>
    public CurrentFieldIdChangedEventArgs(EngineNavigation navigation, 
                                          BaseFieldCommand previousField,
                                          Guid newFieldId, 
                                          string currentGroup,
                                          bool scrollToField)
    {
      this.navigation = navigation;
      this.previousField = previousField;
      this.newFieldId = newFieldId;
      this.currentGroup = currentGroup;
      this.scrollToField = scrollToField;
    }

    #endregion

  }
}
