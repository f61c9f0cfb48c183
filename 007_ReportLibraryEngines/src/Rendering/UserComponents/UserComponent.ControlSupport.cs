// The rest of UserComponent: its rectangle in the control's drawing coordinates, its export data,
// and the focus calls ReportEngineControl makes on it.
using System.Collections.Specialized;
using System.Drawing;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
  public partial class UserComponent
  {
    private readonly NameValueCollection exportData = new NameValueCollection();

    /// <summary>Values the report keeps for this part (IOHelper.SetUserComponentExportData).</summary>
    public NameValueCollection ExportData
    {
      get { return this.exportData; }
    }

    /// <summary>The part's area where it is drawn on the control (rounded screen position).</summary>
    protected Rectangle ClientRectangle
    {
      get { return this.GetClientScreenPositionRounded(); }
    }

    /// <summary>Location and size as one rectangle, relative to the parent.</summary>
    public Rectangle Rectangle
    {
      get { return new Rectangle((int)this.Left, (int)this.Top, (int)this.Width, (int)this.Height); }
      set
      {
        this.Location = value.Location;
        this.Size = value.Size;
      }
    }

    /// <summary>False for a part made without its control (it is given one later).</summary>
    internal bool ReportEngineControlSet
    {
      get { return this.reportEngineControl != null; }
    }

    internal void SetFocused(bool a_bFocused)
    {
      if (a_bFocused)
      {
        this.focused = true;
        this.Invalidate();
        this.OnGotFocus();
      }
      else if (this.focused)
        this.OnLostFocus();
    }
  }
}
