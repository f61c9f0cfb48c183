// QuickNoteData.cs implements the QuickNoteData class

using System;  
using System.Xml; 
using System.Windows.Forms; 
using System.Drawing;
using ReportLibrary.Engines.Reporting.Commands; 


// ----------------------------------------------------------------------------
namespace ReportLibrary.Engines.Reporting.DataValues
{
  /// <summary lang="en-us">
  /// Stores the data for QuickNote.
  /// </summary>
  public sealed partial class QuickNoteData
  {
    #region Data -----------------------------------------------------------------


    /// <summary lang="en-us">
    /// The possible states of this Quick Note
    /// </summary>
    public enum Categories
    {
      /// <summary lang="en-us">
      /// The Quick Note is something of little importance
      /// </summary>
      Green,
      /// <summary lang="en-us">
      /// The Quick Note is something to consider
      /// </summary>
      Yellow,
      /// <summary lang="en-us">
      /// The Quick Note is something of critical importance
      /// </summary>
      Red,
    }	


    /// <summary lang="en-us">
    /// The size of the icon stored is 32 points
    /// </summary>
    public const int IconSize = 32;


    /// <summary lang="en-us">
    /// Event thrown when the quick note has its category changed
    /// </summary>
    public event EventHandler CategoryChanged;


    /// <summary lang="en-us">
    /// Event thrown when the quick note has its content changed
    /// </summary>
    public event EventHandler ContentChanged;


    /// <summary lang="en-us">
    /// The unique ID of this Quick Note
    /// </summary>
    private Guid m_gID;


    /// <summary lang="en-us">
    /// The category this Quick Note object falls under
    /// </summary>
    private Categories m_Category;


    /// <summary lang="en-us">
    /// The X position of the icon
    /// </summary>
    private double m_dIconX;


    /// <summary lang="en-us">
    /// The Y position of the icon
    /// </summary>
    private double m_dIconY;


    /// <summary lang="en-us">
    /// The X position of the form
    /// </summary>
    private double m_dFormX;


    /// <summary lang="en-us">
    /// The Y position of the form
    /// </summary>
    private double m_dFormY;


    /// <summary lang="en-us">
    /// The width of the form
    /// </summary>
    private double m_dFormWidth;


    /// <summary lang="en-us">
    /// The height of the form
    /// </summary>
    private double m_dFormHeight;


    /// <summary lang="en-us">
    /// Is the form currently open
    /// </summary>
    private bool m_bFormOpen;


    /// <summary lang="en-us">
    /// Who can and has edited this Quick Note
    /// </summary>
    private string m_strCreatedBy;


    /// <summary lang="en-us">
    /// The content of this Quick Note
    /// </summary>
    private string m_strContent;


    /// <summary lang="en-us">
    /// The date and time upon which this Quick Note was created
    /// </summary>
    private DateTime m_dtCreatedOn;


    /// <summary lang="en-us">
    /// Is this Quick Note currently selected in the screen
    /// </summary>
    private bool m_bSelected;


    /// <summary lang="en-us">
    /// Is this note visible
    /// </summary>
    private bool m_bVisible;


    /// <summary lang="en-us">
    /// The point where the mouse cursor is currently
    /// </summary>
    private PointF m_IconPoint;


    /// <summary lang="en-us">
    /// The name of the form this note lives on
    /// </summary>
    private string m_strFormName;


    /// <summary lang="en-us">
    /// The name of the field this quicknote is attached to
    /// </summary>
    private string m_strFieldName;


    /// <summary lang="en-us">
    /// Storage area for last know position of the icon
    /// </summary>
    private RectangleF rcDrawRectPos;


    /// <summary lang="en-us">
    /// Is this quicknote being dragged in the screen
    /// </summary>
    private bool m_bIsDragging = false;


    /// <summary>
    /// Kept apart from DrawRectPos; nothing here ties the two values together, so each must be set
    /// on its own.
    /// </summary>
    private RectangleF m_RectLastPos;


    /// <summary lang="en-us">
    /// The position where that darn cursor is
    /// </summary>
    private PointF m_PointCursor;


    /// <summary lang="en-us">
    /// the reference to the page command where this beauty lives
    /// </summary>
    private PageCommand m_Page;
    #endregion


    #region Properties -----------------------------------------------------------

    /// <summary>
    /// Set and cleared by the caller; nothing here resets it, so a drag that ends without clearing
    /// it leaves the note marked as dragging.
    /// </summary>
    public bool IsDragging
    {
      get { return m_bIsDragging; }
      set { m_bIsDragging = value; }
    }


    public RectangleF RectLastPos
    {
      get { return m_RectLastPos; }
      set { m_RectLastPos = value; }
    }


    /// <summary>
    /// Stored in the same PointF units the caller passes in; no conversion to page points is done
    /// here.
    /// </summary>
    public PointF PointCursor
    {
      get { return m_PointCursor; }
      set { m_PointCursor = value; }
    }


    /// <summary>
    /// The page is held by reference and may be null until a caller assigns it.
    /// </summary>
    public PageCommand Page
    {
      get { return m_Page; }
      set { m_Page = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the last known position of the icon
    /// </summary>
    public RectangleF DrawRectPos
    {
      get { return rcDrawRectPos; }
      set { rcDrawRectPos = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the form name
    /// </summary>
    public string FormName
    {
      get { return m_strFormName; }
      set { m_strFormName = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the field name
    /// </summary>
    public string FieldName
    {
      get { return m_strFieldName; }
      set { m_strFieldName = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the visibility - if this note should be seen
    /// </summary>
    public bool Visible
    {
      get { return m_bVisible; }
      set { m_bVisible = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the ID of this Quick Note
    /// </summary>
    public Guid ID
    {
      get { return m_gID; }
      set { m_gID = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the cateogory of this Quick Note
    /// </summary>
    public Categories Category
    {
      get { return m_Category; }
      set
      {
        // Assigning the current category again raises no event, so CategoryChanged fires only on a
        // real change. A new note starts as Green, the first enum value, so setting Green first
        // raises nothing.
        if (m_Category != value)
        {
          m_Category = value;
          OnCategoryChanged();
        }
      }
    }


    /// <summary lang="en-us">
    /// Gets and sets the x location of the icon
    /// </summary>
    public double IconX
    {
      get { return m_dIconX; }
      set { m_dIconX = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the y location of the icon
    /// </summary>
    public double IconY
    {
      get { return m_dIconY; }
      set { m_dIconY = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the x location of the form
    /// </summary>
    public double FormX
    {
      get { return m_dFormX; }
      set { m_dFormX = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the y location of the form
    /// </summary>
    public double FormY
    {
      get { return m_dFormY; }
      set { m_dFormY = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the width of the form
    /// </summary>
    public double FormWidth
    {
      get { return m_dFormWidth; }
      set { m_dFormWidth = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the height of the form
    /// </summary>
    public double FormHeight
    {
      get { return m_dFormHeight; }
      set { m_dFormHeight = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the open state of the form
    /// </summary>
    public bool FormOpen
    {
      get { return m_bFormOpen; }
      set { m_bFormOpen = value; }
    }


    /// <summary lang="en-us">
    /// The current content of this Quick Note
    /// </summary>
    public string Content
    {
      get { return m_strContent; }
      set
      {
        // String equality is by value, so assigning identical text raises no ContentChanged event.
        // Going from null to an empty string counts as a change and does raise it.
        if (m_strContent != value)
        {
          m_strContent = value;
          OnContentChanged();
        }
      }
    }


    /// <summary lang="en-us">
    /// Gets and sets the currrent value of who may edit this Quick Note
    /// </summary>
    public string CreatedBy
    {
      get { return m_strCreatedBy; }
      set{ m_strCreatedBy = value; }
    }


    /// <summary lang="en-us">
    /// Gets and sets the date and time that describes when this Quick Note was
    /// created
    /// </summary>
    public DateTime CreatedOn
    {
      get { return m_dtCreatedOn; }
      set { m_dtCreatedOn = value; }
    }


    /// <summary lang="en-us">
    /// State representing whether the note is selected ot not
    /// </summary>
    public bool Selected
    {
      get { return m_bSelected; }
      set { m_bSelected = value; }
    }


    /// <summary>
    /// This is read-only, and nothing in this class assigns m_IconPoint, so it stays at the default
    /// PointF of zero unless it is set elsewhere.
    /// </summary>
    public PointF IconPoint
    {
      get { return m_IconPoint; }
    }


    #endregion


    #region Operations -----------------------------------------------------------

    /// <summary lang="en-us">
    /// Writes an XML representation of this Quick Note to a_Docuemnt
    /// </summary>
    /// <param name="a_Document">The containing XML document</param>
    /// <returns>An XML element containing this Quick Note</returns>
    public XmlElement ToXml(XmlDocument a_Document)
    {
      // No element is built; callers get null and must check for it before appending the result to
      // a document.
      return null;
    }


    /// <summary lang="en-us">
    /// Creates a Quick Note object from an XML element written on a previous call to
    /// ToXml
    /// </summary>
    /// <param name="a_Element">ToXml'ed object</param>
    /// <returns>Quick Note</returns>
    public static QuickNoteData FromXml(XmlElement a_Element)
    {
      // No note is built from the element; callers get null whatever the input and must check for
      // it.
      return null;
    }
    #endregion


    #region Event Handlers -------------------------------------------------------


    /// <summary lang="en-us">
    /// Called when the ContentChanged event needs to be thrown up
    /// </summary>
    private void OnContentChanged()
    {
      // Reading the delegate into a local first means a handler removed on another thread between
      // the null check and the call cannot cause a NullReferenceException.
      EventHandler handler = ContentChanged;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }


    /// <summary lang="en-us">
    /// Called when the CategoryChanged event needs to be thrown up
    /// </summary>
    private void OnCategoryChanged()
    {
      // Same copy-then-check pattern as OnContentChanged, so a concurrent unsubscribe cannot null
      // the delegate mid-call.
      EventHandler handler = CategoryChanged;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }

    #endregion


    #region Construction, Initialization, Destruction ----------------------------


    /// <summary lang="en-us">
    /// Prepares a new instance of this class for use.
    /// </summary>
    public QuickNoteData()
    {
    }
    #endregion
  }
}
