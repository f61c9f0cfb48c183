using System;
using System.Drawing;

namespace ReportLibrary.Engines.Reporting.DataValues
{
  /// <summary>
  /// What the note's form (QuickNoteForm) shows and moves: colour, author and time, and where the
  /// form stands, in the coordinates of the control that shows it.
  /// </summary>
  public sealed partial class QuickNoteData
  {
    private Point m_DesiredPosition;
    private Point m_Offset;

    /// <summary>Raised when DesiredPosition changes, so that the control showing the form moves it.</summary>
    public event EventHandler PositionChanged;

    /// <summary>The note's colour (from its category).</summary>
    public Color BackColor { get; set; }

    /// <summary>True while the mouse button is down on the note's form.</summary>
    public bool Clicked { get; set; }

    /// <summary>A note on a report page carries who wrote it and when; a loose note does not.</summary>
    public bool DataEntryAndTimeStamp
    {
      get { return m_Page != null; }
    }

    /// <summary>Who has edited the note (CreatedBy).</summary>
    public string ChangedBy
    {
      get { return m_strCreatedBy; }
    }

    /// <summary>When the note was taken (CreatedOn).</summary>
    public DateTime ChangedOn
    {
      get { return m_dtCreatedOn; }
    }

    /// <summary>Where the form stands now, set by the control that placed it.</summary>
    public Point RealPosition { get; set; }

    /// <summary>Where the form is wanted; the control showing it moves it there.</summary>
    public Point DesiredPosition
    {
      get { return m_DesiredPosition; }
      set
      {
        if (m_DesiredPosition == value)
          return;
        m_DesiredPosition = value;
        EventHandler handler = PositionChanged;
        if (handler != null)
          handler(this, EventArgs.Empty);
      }
    }

    /// <summary>How far the form has been dragged from RealPosition; the form is wanted there.</summary>
    public Point Offset
    {
      get { return m_Offset; }
      set
      {
        m_Offset = value;
        DesiredPosition = new Point(RealPosition.X + value.X, RealPosition.Y + value.Y);
      }
    }

    /// <summary>The step of one keyboard move of the form (Alt and an arrow key).</summary>
    public Point GridPoint
    {
      get { return new Point(IconSize / 4, IconSize / 4); }
    }
  }
}
