/*
 * Models a rectangular part that keeps its own float location and size relative to its parent, can
 * hold child parts in Components, and turns its rectangle into screen, report and client
 * coordinates by adding up ancestor offsets. Input reaches it from ReportEngineControl through the
 * internal OnReport methods, which shift mouse coordinates into the part's own frame before
 * calling the overridable handlers that raise its events. Property setters request repaints
 * through Invalidate or OnComponentCollectionChanged, and Enabled, Page and FixedScroll also pass
 * their value to foreach_descendant. Painting visits visible children only when the clip touches
 * the part. Disposal releases focus, disposes children first and detaches the part from its
 * parent's collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Common.PDFLib;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
  public partial class UserComponent : IDisposable
  {
    #region Events

    /// <summary>
    /// Each event in this region keeps its handlers in a private delegate field behind explicit add
    /// and remove accessors; the matching On method raises it only when that field is not null, so
    /// an event with no subscribers is skipped rather than invoking a null delegate.
    /// </summary>
    private EventHandler mouseEnter;
    public event EventHandler MouseEnter
    {
      add
      {
        this.mouseEnter += value;
      }
      remove
      {
        this.mouseEnter -= value;
      }
    }

    private EventHandler mouseLeave;
    public event EventHandler MouseLeave
    {
      add
      {
        this.mouseLeave += value;
      }
      remove
      {
        this.mouseLeave -= value;
      }
    }

    private EventHandler click;
    public event EventHandler Click
    {
      add
      {
        this.click += value;
      }
      remove
      {
        this.click -= value;
      }
    }

    private EventHandler<MouseEventArgs> mouseDown;
    public event EventHandler<MouseEventArgs> MouseDown
    {
      add
      {
        this.mouseDown += value;
      }
      remove
      {
        this.mouseDown -= value;
      }
    }

    private EventHandler<MouseEventArgs> mouseUp;
    public event EventHandler<MouseEventArgs> MouseUp
    {
      add
      {
        this.mouseUp += value;
      }
      remove
      {
        this.mouseUp -= value;
      }
    }

    private EventHandler<MouseEventArgs> mouseMove;
    public event EventHandler<MouseEventArgs> MouseMove
    {
      add
      {
        this.mouseMove += value;
      }
      remove
      {
        this.mouseMove -= value;
      }
    }

    private EventHandler<MouseEventArgs> mouseClick;
    public event EventHandler<MouseEventArgs> MouseClick
    {
      add
      {
        this.mouseClick += value;
      }
      remove
      {
        this.mouseClick -= value;
      }
    }

    private EventHandler<MouseEventArgs> mouseDoubleClick;
    public event EventHandler<MouseEventArgs> MouseDoubleClick
    {
      add
      {
        this.mouseDoubleClick += value;
      }
      remove
      {
        this.mouseDoubleClick -= value;
      }
    }

    private EventHandler<KeyEventArgs> keyDown;
    public event EventHandler<KeyEventArgs> KeyDown
    {
      add
      {
        this.keyDown += value;
      }
      remove
      {
        this.keyDown -= value;
      }
    }

    private EventHandler<KeyEventArgs> keyUp;
    public event EventHandler<KeyEventArgs> KeyUp
    {
      add
      {
        this.keyUp += value;
      }
      remove
      {
        this.keyUp -= value;
      }
    }

    private EventHandler<KeyPressEventArgs> keyPress;
    public event EventHandler<KeyPressEventArgs> KeyPress
    {
      add
      {
        this.keyPress += value;
      }
      remove
      {
        this.keyPress -= value;
      }
    }

    /// <summary>
    /// SizeChanged is raised by OnSizeChanged, which the Size, Width and Height setters call after
    /// storing the new size.
    /// </summary>
    private EventHandler sizeChanged;
    public event EventHandler SizeChanged
    {
      add
      {
        this.sizeChanged += value;
      }
      remove
      {
        this.sizeChanged -= value;
      }
    }

    private EventHandler gotFocus;
    public event EventHandler GotFocus
    {
      add
      {
        this.gotFocus += value;
      }
      remove
      {
        this.gotFocus -= value;
      }
    }

    private EventHandler lostFocus;
    public event EventHandler LostFocus
    {
      add
      {
        this.lostFocus += value;
      }
      remove
      {
        this.lostFocus -= value;
      }
    }

    private EventHandler<DragEventArgs> dragOver;
    public event EventHandler<DragEventArgs> DragOver
    {
      add
      {
        this.dragOver += value;
      }
      remove
      {
        this.dragOver -= value;
      }
    }

    private EventHandler<DragEventArgs> dragDrop;
    public event EventHandler<DragEventArgs> DragDrop
    {
      add
      {
        this.dragDrop += value;
      }
      remove
      {
        this.dragDrop -= value;
      }
    }

    #endregion
    #region Properties

    /// <summary>
    /// The location is relative to the parent's display rectangle; GetScreenPosition and
    /// GetScreenPoint add each ancestor's offset to it.
    /// </summary>
    private PointF location;
    public PointF Location
    {
      get { return this.location; }
      set
      {
        // The equality check means assigning the same point does no work: the lazy rectangle is
        // not disposed and no repaint is requested.
        if (this.location != value)
        {
          this.location = value;

          // The lazy display rectangle, whose value ComputeDisplayRectangle builds from location
          // and size, is disposed here and whenever location or size changes.
          this.displayRectangle.Dispose();
          this.Invalidate();
        }
      }
    }

    private SizeF size;
    public SizeF Size
    {
      get { return this.size; }
      set
      {
        if (this.size != value)
        {
          // Unlike the location setters, size changes call OnSizeChanged instead of Invalidate, so
          // in the base class a resize raises SizeChanged but requests no repaint.
          this.size = value;

          this.displayRectangle.Dispose();
          this.OnSizeChanged();
        }
      }
    }

    /// <summary>
    /// Left and Top change one coordinate of location and follow the same compare, dispose and
    /// Invalidate steps as Location; setting Left to 12 on a part at (5, 7) gives (12, 7).
    /// </summary>
    public float Left
    {
      get { return this.location.X; }
      set
      {
        if (this.location.X != value)
        {
          this.location = new PointF(value, this.location.Y);

          this.displayRectangle.Dispose();
          this.Invalidate();
        }
      }
    }

    public float Top
    {
      get { return this.location.Y; }
      set
      {
        if (this.location.Y != value)
        {
          this.location = new PointF(this.location.X, value);

          this.displayRectangle.Dispose();
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Width and Height follow Size: one dimension changes, the lazy rectangle is disposed and
    /// OnSizeChanged runs instead of Invalidate.
    /// </summary>
    public float Width
    {
      get { return this.size.Width; }
      set
      {
        if (this.size.Width != value)
        {
          this.size = new SizeF(value, this.size.Height);

          this.displayRectangle.Dispose();
          this.OnSizeChanged();
        }
      }
    }

    public float Height
    {
      get { return this.size.Height; }
      set
      {
        if (this.size.Height != value)
        {
          this.size = new SizeF(this.size.Width, value);

          this.displayRectangle.Dispose();
          this.OnSizeChanged();
        }
      }
    }

    /// <summary>
    /// DisplayRectangle returns what the lazy wrapper produces from ComputeDisplayRectangle;
    /// GetScreenPosition, GetClientScreenPosition and GetChildAtScreenPoint all start from it and
    /// add each parent's X and Y.
    /// </summary>
    private eldefen.Common.Library.Lazy<RectangleF> displayRectangle;
    public RectangleF DisplayRectangle
    {
      get { return this.displayRectangle.Value; }
    }

    /// <summary>
    /// Created in the constructor with this part as owner; GetSiblings, OnPaint,
    /// GetChildAtScreenPoint and Dispose enumerate it.
    /// </summary>
    private ComponentCollection components;
    public ComponentCollection Components
    {
      get { return this.components; }
    }

    /// <summary>
    /// The appearance setters store the value and call Invalidate without comparing, so assigning
    /// the same color or thickness still requests a repaint.
    /// </summary>
    private Color backColor;
    public Color BackColor
    {
      get { return this.backColor; }
      set
      {
        this.backColor = value;
        this.Invalidate();
      }
    }

    private Color borderColor;
    public Color BorderColor
    {
      get { return this.borderColor; }
      set
      {
        this.borderColor = value;
        this.Invalidate();
      }
    }

    private float borderThickness;
    public float BorderThickness
    {
      get { return this.borderThickness; }
      set
      {
        this.borderThickness = value;
        this.Invalidate();
      }
    }

    private Color hoverBackColor;
    public Color HoverBackColor
    {
      get { return this.hoverBackColor; }
      set
      {
        this.hoverBackColor = value;
        this.Invalidate();
      }
    }

    private Color hoverBorderColor;
    public Color HoverBorderColor
    {
      get { return this.hoverBorderColor; }
      set
      {
        this.hoverBorderColor = value;
        this.Invalidate();
      }
    }

    private float hoverBorderThickness;
    public float HoverBorderThickness
    {
      get { return this.hoverBorderThickness; }
      set
      {
        this.hoverBorderThickness = value;
        this.Invalidate();
      }
    }

    /// <summary>
    /// The setter repaints only on a real change; OnMouseEnter and OnMouseLeave write the field
    /// directly and so do not call Invalidate themselves.
    /// </summary>
    private bool isMouseOver;
    public bool IsMouseOver
    {
      get { return this.isMouseOver; }
      set
      {
        if (this.isMouseOver != value)
        {
          this.isMouseOver = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Starts at 1 in the constructor and is changed by BringToFront and SendToBack, which also
    /// shift the siblings so this part ends above or below them.
    /// </summary>
    private int zIndex;
    protected int ZIndex
    {
      get { return this.zIndex; }
      private set { this.zIndex = value; }
    }

    private bool enabled;
    public bool Enabled
    {
      get { return this.enabled; }
      set
      {
        // The lambda writes each visited part's field directly, so those parts take the value
        // without their own Invalidate calls; only this part requests a repaint.
        if (this.enabled != value)
        {
          this.enabled = value;
          this.Invalidate();

          this.foreach_descendant(c => c.enabled = value);
        }
      }
    }

    private PageCommand page;
    public PageCommand Page
    {
      get { return this.page; }
      set
      {
        // No change check here: the page is stored and, through foreach_descendant, written
        // straight into each visited part's field, skipping their setters.
        this.page = value;
        this.foreach_descendant(c => c.page = value);
      }
    }

    private UserComponent parent;
    public UserComponent Parent
    {
      get { return this.parent; }
      set
      {
        // Setting Parent only stores the reference and calls OnPageChanged; it does not touch
        // either part's Components collection.
        this.parent = value;
        this.OnPageChanged();
      }
    }

    /// <summary>
    /// A part takes focus when it has the Focusable attribute (SetUserComponentAttribute).
    /// </summary>
    public virtual bool AcceptsFocus
    {
      get { return this.HasUserComponentAttribute(eldefen.Common.PDFLib.PDFUserComponentAttribute.Focusable); }
    }

    private bool focused;
    public bool Focused
    {
      get { return this.focused; }
      private set { this.focused = value; }
    }

    /// <summary>
    /// Checks this part and then each ancestor by following parent, returning true at the first one
    /// that is Focused; children are not examined, so a focused grandparent makes this true for
    /// this part.
    /// </summary>
    public bool ContainsFocus
    {
      get
      {
        UserComponent c = this;

        while (c != null)
        {
          if (c.Focused)
            return true;

          c = c.parent;
        }

        return false;
      }
    }

    /// <summary>
    /// Flags values, so Horizontal | Vertical (3) marks both directions and None is 0.
    /// </summary>
    [Flags]
    public enum FixedScrollType
    {
      None = 0,
      Horizontal = 1,
      Vertical = 2
    }

    private FixedScrollType fixedScroll;
    public FixedScrollType FixedScroll
    {
      get { return this.fixedScroll; }
      set
      {
        // The value is copied to a local that the lambda captures; each part visited by
        // foreach_descendant gets it written into its field directly.
        FixedScrollType val = value;

        this.fixedScroll = val;

        this.foreach_descendant(c => c.fixedScroll = val);
      }
    }

    private string toolTip;
    public string ToolTip
    {
      get { return this.toolTip; }
      set { this.toolTip = value; }
    }

    private Cursor cursor;
    public Cursor Cursor
    {
      get { return this.cursor; }
      set
      {
        this.cursor = value;
      }
    }

    /// <summary>
    /// Reads straight through ReportEngineControl, so it needs the control given to the constructor
    /// to be non-null.
    /// </summary>
    protected bool ProcessInput
    {
      get { return this.ReportEngineControl.ProcessInput; }
    }

    protected ReportEngineControl reportEngineControl;
    protected ReportEngineControl ReportEngineControl
    {
      get { return this.reportEngineControl; }
      set { this.reportEngineControl = value; }
    }

    private bool visible;
    public bool Visible
    {
      get { return this.visible; }
      set
      {
        // A visibility change calls OnComponentCollectionChanged, which invalidates with null
        // rather than this part; GetChildAtScreenPoint and OnPaint skip children whose visible
        // flag is false.
        if (this.visible != value)
        {
          this.visible = value;
          this.OnComponentCollectionChanged();
        }
      }
    }

    private bool isDisposed;
    protected bool IsDisposed
    {
      get { return this.isDisposed; }
      set { this.isDisposed = value; }
    }

    #endregion
    #region Constructors

    /// <summary>
    /// Fields are set directly rather than through their setters, since those setters call
    /// Invalidate or OnComponentCollectionChanged, which read ReportEngineControl, and it is
    /// assigned only on the last line. A new part starts visible, enabled, at z-index 1 with the
    /// default cursor.
    /// </summary>
    public UserComponent(ReportEngineControl reportEngineControl)
    {
      this.components = new ComponentCollection(this);
      this.displayRectangle = new eldefen.Common.Library.Lazy<RectangleF>(this.ComputeDisplayRectangle);

      this.visible = true;
      this.enabled = true;

      this.zIndex = 1;
      this.cursor = Cursors.Default;

      this.ReportEngineControl = reportEngineControl;
    }

    #endregion
    #region Methods

    /// <summary>
    /// Copy, Cut, Paste and Undo do nothing in the base; they are virtual so a derived part can
    /// supply behavior.
    /// </summary>
    public virtual void Copy()
    {
    }

    public virtual void Cut()
    {
    }

    public virtual void Paste()
    {
    }

    public virtual void Undo()
    {
    }

    /// <summary>
    /// A part with no parent counts as its own only sibling; otherwise the parent's whole
    /// Components collection is returned, which holds this part when it was added there.
    /// </summary>
    public IEnumerable<UserComponent> GetSiblings()
    {
      UserComponent parent = this.parent;

      if (parent == null)
        return new[] { this };

      return parent.Components;
    }

    /// <summary>
    /// The new index is one above the highest sibling, then every sibling, this one included, drops
    /// by one. Example: siblings at 1, 1 and 1 put this part at 2, then the shift leaves it at 1
    /// and the others at 0. Outside edit mode the pre-shift value is sent through
    /// IOHelper.SetUserComponentExportData first, and the footer state is refreshed when that call
    /// returns true.
    /// </summary>
    public void BringToFront()
    {
      int z_index = GetSiblings().Select(c => c.ZIndex).GetMaximumOrDefault() + 1;

      if (!this.ReportEngineControl.InEditMode)
      {
        if (IOHelper.SetUserComponentExportData(this, new NameValueCollection() { { "z_index", z_index.ToString() } }))
          this.ReportEngineControl.ReportFooter.RefreshState();
      }

      this.zIndex = z_index;
      // With no parent, GetSiblings yields only this part, so the plus one and minus one cancel
      // and the index ends where it began.
      this.GetSiblings().ForEach(c => c.zIndex -= 1);
    }

    /// <summary>
    /// Mirror of BringToFront: one below the lowest sibling, then every sibling rises by one.
    /// Example: siblings at 1, 1 and 1 give this part 0, then the shift leaves it at 1 and the
    /// others at 2.
    /// </summary>
    public void SendToBack()
    {
      int z_index = GetSiblings().Select(c => c.ZIndex).GetMinimumOrDefault() - 1;

      if (!this.ReportEngineControl.InEditMode)
      {
        if (IOHelper.SetUserComponentExportData(this, new NameValueCollection() { { "z_index", z_index.ToString() } }))
          this.ReportEngineControl.ReportFooter.RefreshState();
      }

      this.zIndex = z_index;
      this.GetSiblings().ForEach(c => c.zIndex += 1);
    }

    /// <summary>
    /// Left and Top are cast to int, which truncates, while Right and Bottom are rounded up, so for
    /// non-negative coordinates the integer rectangle covers the float one. Example: X 10.4, Y 5.6,
    /// width 20.3 and height 4.1 give left 10, top 5, right 31, bottom 10.
    /// </summary>
    public Rectangle GetScreenPositionRounded()
    {
      RectangleF r = GetScreenPosition();

      return Rectangle.FromLTRB((int)r.Left, (int)r.Top, (int)Math.Ceiling(r.Right), (int)Math.Ceiling(r.Bottom));
    }

    /// <summary>
    /// Starts from this part's Location, adds the X and Y of each ancestor's DisplayRectangle, then
    /// adds point, so point is taken relative to this part's top-left. Example: Location (5, 5) in
    /// a parent at (100, 50) whose own parent sits at (10, 10), with point (2, 3), gives (117, 68).
    /// </summary>
    public PointF GetScreenPoint(PointF point)
    {
      PointF screenArea = Location;

      UserComponent current = this;

      while (current.parent != null)
      {
        screenArea.X += current.parent.DisplayRectangle.X;
        screenArea.Y += current.parent.DisplayRectangle.Y;

        current = current.parent;
      }

      screenArea.X += point.X;
      screenArea.Y += point.Y;

      return screenArea;
    }

    /// <summary>
    /// Uses this part's own Left and Top, relative to its parent. Ancestor offsets are added by
    /// GetScreenPosition. The size is this part's own.
    /// </summary>
    private RectangleF ComputeDisplayRectangle()
    {
      float x = this.Left;
      float y = this.Top;

      return new RectangleF(new PointF(x, y), this.size);
    }

    /// <summary>
    /// Same offset sum as GetScreenPoint with no extra point, but keeping this part's size;
    /// parents' sizes play no part, so a child reaching past its parent is not clipped here.
    /// </summary>
    public RectangleF GetScreenPosition()
    {
      RectangleF r = this.DisplayRectangle;

      for (var p = this.Parent; p != null; p = p.Parent)
      {
        RectangleF pr = p.DisplayRectangle;
        r.X += pr.X;
        r.Y += pr.Y;
      }

      return r;
    }

    /// <summary>
    /// The position is read in the same frame as this part's own DisplayRectangle, relative to the
    /// parent, because only ancestor offsets are added. Example: a parent at (100, 50) with no
    /// grandparent turns (4, 6, 10, 10) into (104, 56, 10, 10).
    /// </summary>
    public RectangleF GetScreenPosition(RectangleF position)
    {
      RectangleF r = position;

      for (var p = this.Parent; p != null; p = p.Parent)
      {
        RectangleF pr = p.DisplayRectangle;
        r.X += pr.X;
        r.Y += pr.Y;
      }

      return r;
    }

    /// <summary>
    /// The report panel's scroll position is scaled by Zoom times DPIMultiplier and passed to
    /// Translate with a factor of -1 against the screen position; the overloads below and
    /// GetClientReportPosition repeat this step on other starting rectangles or points.
    /// </summary>
    public RectangleF GetReportPosition()
    {
      RectangleF screenPosition = this.GetScreenPosition();

      PointF scrollOrigin = this.ReportEngineControl.ReportPanel.ScrollPosition;
      scrollOrigin.Scale(this.ReportEngineControl.Zoom * this.ReportEngineControl.DPIMultiplier);

      return screenPosition.Translate(scrollOrigin, -1);
    }

    public RectangleF GetReportPosition(RectangleF position)
    {
      RectangleF screenPosition = this.GetScreenPosition(position);

      PointF scrollOrigin = this.ReportEngineControl.ReportPanel.ScrollPosition;
      scrollOrigin.Scale(this.ReportEngineControl.Zoom * this.ReportEngineControl.DPIMultiplier);

      return screenPosition.Translate(scrollOrigin, -1);
    }

    public PointF GetReportLocation()
    {
      PointF screenPosition = this.GetScreenPosition().Location;

      PointF scrollOrigin = this.ReportEngineControl.ReportPanel.ScrollPosition;
      scrollOrigin.Scale(this.ReportEngineControl.Zoom * this.ReportEngineControl.DPIMultiplier);

      return screenPosition.Translate(scrollOrigin, -1);
    }

    /// <summary>
    /// The point is wrapped in a zero-size rectangle so the rectangle overload of GetScreenPosition
    /// can add the ancestor offsets; like that overload, it treats the point as relative to the
    /// parent.
    /// </summary>
    public PointF GetReportLocation(PointF location)
    {
      PointF screenPosition = this.GetScreenPosition(new RectangleF(location, new SizeF(0, 0))).Location;

      PointF scrollOrigin = this.ReportEngineControl.ReportPanel.ScrollPosition;
      scrollOrigin.Scale(this.ReportEngineControl.Zoom * this.ReportEngineControl.DPIMultiplier);

      return screenPosition.Translate(scrollOrigin, -1);
    }

    /// <summary>
    /// Translates this part's screen location by parentScreenLocation with a factor of -1,
    /// expressing it relative to that point.
    /// </summary>
    public PointF GetLocalLocation(PointF parentScreenLocation)
    {
      PointF screenPosition = this.GetScreenPosition().Location;

      return screenPosition.Translate(parentScreenLocation, -1);
    }

    public Rectangle GetClientScreenPositionRounded()
    {
      RectangleF r = GetClientScreenPosition();

      return Rectangle.FromLTRB((int)r.Left, (int)r.Top, (int)Math.Ceiling(r.Right), (int)Math.Ceiling(r.Bottom));
    }

    /// <summary>
    /// Takes the size from DisplayRectangle and the location from GetScreenPosition.
    /// </summary>
    public RectangleF GetClientScreenPosition()
    {
      RectangleF r = this.DisplayRectangle;
      r.Location = this.GetScreenPosition().Location;
      return r;
    }

    public RectangleF GetClientReportPosition()
    {
      RectangleF screenPosition = this.GetClientScreenPosition();

      PointF scrollOrigin = this.ReportEngineControl.ReportPanel.ScrollPosition;
      scrollOrigin.Scale(this.ReportEngineControl.Zoom * this.ReportEngineControl.DPIMultiplier);

      return screenPosition.Translate(scrollOrigin, -1);
    }

    /// <summary>
    /// Same size as DisplayRectangle with the origin at (0, 0), the frame that
    /// ToLocalMouseEventArgs moves mouse coordinates into, up to rounding.
    /// </summary>
    public RectangleF GetClientPosition()
    {
      RectangleF r = this.DisplayRectangle;
      r.Location = new PointF(0, 0);
      return r;
    }

    public virtual void RefreshCaret()
    {
    }

    /// <summary>
    /// Asks the control to repaint this part; OnComponentCollectionChanged passes null instead.
    /// </summary>
    public void Invalidate()
    {
      this.ReportEngineControl.InvalidatePrimary(this);
    }

    /// <summary>
    /// Searches depth first through children in collection order and returns the first visible
    /// child, or deeper descendant, that contains the point, before testing this part; zIndex is
    /// not consulted. A child is tested even if it lies outside this part's bounds, and this part's
    /// own visible flag is not checked, only its children's.
    /// </summary>
    public UserComponent GetChildAtScreenPoint(Point point)
    {
      foreach (UserComponent component in this.components)
      {
        if (!component.visible)
          continue;

        UserComponent found = component.GetChildAtScreenPoint(point);

        if (found != null)
          return found;
      }

      RectangleF screenPosition = DisplayRectangle;

      for (UserComponent p = this.Parent; p != null; p = p.Parent)
      {
        RectangleF pr = p.DisplayRectangle;

        screenPosition.X += pr.X;
        screenPosition.Y += pr.Y;
      }

      if (screenPosition.Contains(point))
        return this;

      return null;
    }

    /// <summary>
    /// Walks from this part up through its ancestors and asks the control to focus the first one
    /// whose AcceptsFocus is true; if none accepts, nothing happens.
    /// </summary>
    public void Focus()
    {
      UserComponent c = this;

      while (c != null)
      {
        if (c.AcceptsFocus)
        {
          this.ReportEngineControl.FocusComponent(c);
          return;
        }

        c = c.parent;
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
    }

    /// <summary>
    /// Internal entry point that lets the control paint through the protected virtual OnPaint.
    /// </summary>
    internal void Paint(ComponentPaintEventArgs e)
    {
      this.OnPaint(e);
    }

    internal void OnComponentCollectionChanged()
    {
      this.ReportEngineControl.InvalidatePrimary(null);
    }

    /// <summary>
    /// These internal entry points take mouse events in the control's coordinates and pass them to
    /// the overridable handlers after ToLocalMouseEventArgs shifts them into this part's frame.
    /// </summary>
    internal void OnReportMouseMove(MouseEventArgs e)
    {
      this.OnMouseMove(this.ToLocalMouseEventArgs(e));
    }

    internal void OnReportMouseDown(MouseEventArgs e)
    {
      this.OnMouseDown(this.ToLocalMouseEventArgs(e));
    }

    /// <summary>
    /// Scrolling has no event; the point is translated by the rounded screen location with a factor
    /// of -1 and passed to the virtual MouseScroll, which does nothing in the base.
    /// </summary>
    internal void OnReportMouseScroll(Point reportPoint)
    {
      Point p = reportPoint.Translate(GetScreenPositionRounded().Location, -1);
      this.MouseScroll(p);
    }

    internal void OnReportMouseUp(MouseEventArgs e)
    {
      this.OnMouseUp(this.ToLocalMouseEventArgs(e));
    }

    internal void OnReportMouseClick(MouseEventArgs e)
    {
      this.OnMouseClick(this.ToLocalMouseEventArgs(e));
    }

    internal void OnReportMouseDoubleClick(MouseEventArgs e)
    {
      this.OnMouseDoubleClick(this.ToLocalMouseEventArgs(e));
    }

    /// <summary>
    /// Writes isMouseOver directly, skipping the IsMouseOver setter, so entering or leaving does
    /// not call Invalidate here.
    /// </summary>
    protected internal virtual void OnMouseEnter()
    {
      this.isMouseOver = true;

      if (this.mouseEnter != null)
        this.mouseEnter(this, EventArgs.Empty);
    }

    protected internal virtual void OnMouseLeave()
    {
      this.isMouseOver = false;
      if (this.mouseLeave != null)
        this.mouseLeave(this, EventArgs.Empty);
    }

    protected internal virtual void OnClick()
    {
      if (this.click != null)
        this.click(this, EventArgs.Empty);
    }

    protected internal virtual void OnKeyDown(KeyEventArgs e)
    {
      if (this.keyDown != null)
        this.keyDown(this, e);
    }

    protected internal virtual void OnKeyUp(KeyEventArgs e)
    {
      if (this.keyUp != null)
        this.keyUp(this, e);
    }

    protected internal virtual void OnKeyPress(KeyPressEventArgs e)
    {
      if (this.keyPress != null)
        this.keyPress(this, e);
    }

    /// <summary>
    /// Clears focus and repaints before raising LostFocus, then calls OnLostFocus on each part
    /// visited by foreach_descendant.
    /// </summary>
    protected internal virtual void OnLostFocus()
    {
      this.focused = false;
      this.Invalidate();

      if (this.lostFocus != null)
        this.lostFocus(this, EventArgs.Empty);

      this.foreach_descendant(c => c.OnLostFocus());
    }

    protected internal virtual void OnDragOver(DragEventArgs drgevent)
    {
      if (this.dragOver != null)
        this.dragOver(this, drgevent);
    }

    protected internal virtual void OnDragDrop(DragEventArgs drgevent)
    {
      if (this.dragDrop != null)
        this.dragDrop(this, drgevent);
    }

    protected virtual void OnPageChanged()
    {
    }

    protected virtual void MouseScroll(Point mousePoint)
    {
    }

    /// <summary>
    /// Unlike OnLostFocus, this only raises GotFocus and does not change focused.
    /// </summary>
    protected virtual void OnGotFocus()
    {
      if (this.gotFocus != null)
        this.gotFocus(this, EventArgs.Empty);
    }

    /// <summary>
    /// The base draws nothing of its own; when the clip touches this part's rounded screen
    /// rectangle, visible children paint in collection order, so later ones are drawn over earlier
    /// ones. If this part is outside the clip, its children are skipped too, wherever they lie. The
    /// ToList snapshot keeps painting off the live collection.
    /// </summary>
    protected virtual void OnPaint(ComponentPaintEventArgs e)
    {
      RectangleF screenPosition = this.GetScreenPosition();
      Rectangle screenPositionRounded = Rectangle.FromLTRB((int)screenPosition.Left, (int)screenPosition.Top, (int)Math.Ceiling(screenPosition.Right), (int)Math.Ceiling(screenPosition.Bottom));

      if (e.Clip.IntersectsWith(screenPositionRounded))
      {
        components.Where(c => c.visible).ToList().ForEach(c => c.OnPaint(e));
      }
    }

    protected virtual void OnSizeChanged()
    {
      if (this.sizeChanged != null)
        this.sizeChanged(this, EventArgs.Empty);
    }

    protected virtual void OnMouseMove(MouseEventArgs e)
    {
      if (this.mouseMove != null)
        this.mouseMove(this, e);
    }

    protected virtual void OnMouseDown(MouseEventArgs e)
    {
      if (this.mouseDown != null)
        this.mouseDown(this, e);
    }

    protected virtual void OnMouseUp(MouseEventArgs e)
    {
      if (this.mouseUp != null)
        this.mouseUp(this, e);
    }

    protected virtual void OnMouseClick(MouseEventArgs e)
    {
      if (this.mouseClick != null)
        this.mouseClick(this, e);
    }

    protected virtual void OnMouseDoubleClick(MouseEventArgs e)
    {
      if (this.mouseDoubleClick != null)
        this.mouseDoubleClick(this, e);
    }

    /// <summary>
    /// Focus is released for this part and for any focused part visited by foreach_descendant
    /// whether or not disposing is true; disposing children and detaching happen only when it is.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      this.IsDisposed = true;
      this.displayRectangle.Dispose();

      if (this.Focused)
        this.ReportEngineControl.FocusedComponent = null;

      this.foreach_descendant(c =>
      {
        if (c.Focused)
          this.ReportEngineControl.FocusedComponent = null;
      });

      if (disposing)
      {
        // A copy is enumerated because each child's Dispose removes it from its parent's
        // collection, this one, which would change the collection during the loop.
        foreach (UserComponent component in components.ToList())
          component.Dispose();

        if (this.parent != null)
          this.parent.components.Remove(this);
        // Going through the Parent setter also calls OnPageChanged after the link is cleared.
        this.Parent = null;
      }
    }

    protected void DrawInClip(Graphics g, Action action)
    {
      DrawInClip(g, action, GetClip());
    }

    /// <summary>
    /// The previous clip region is saved and put back after action runs, so drawing inside action
    /// is limited to clip and the caller's clip returns afterwards.
    /// </summary>
    protected void DrawInClip(Graphics g, Action action, RectangleF clip)
    {
      Region oldClip = g.Clip;
      g.Clip = new Region(clip);

      action();

      g.Clip = oldClip;
    }

    /// <summary>
    /// The default clip starts from this part's screen position and is narrowed by GetClip against
    /// TextBox and AppComboBoxControl parts in the report footer.
    /// </summary>
    protected RectangleF GetClip()
    {
      return this.GetClip(this.GetScreenPosition());
    }

    /// <summary>
    /// Only parts whose exact type is TextBox or AppComboBoxControl count, because GetType is
    /// compared, so subclasses are skipped. Each is placed by its own Left and Top plus
    /// ReportFooterLocation, without ancestor offsets. Fields are checked in collection order
    /// against the current top, so one that pushes Y down can let a later field push it again.
    /// </summary>
    protected RectangleF GetClip(RectangleF screenPosition)
    {
      foreach (UserComponent p in this.ReportEngineControl.ReportFooter.ComponentCollection)
      {
        if (p == this)
          continue;

        Type type = p.GetType();

        if (type != typeof(TextBox) && type != typeof(AppComboBoxControl))
          continue;

        // Example: a screen position with top 100 and height 50 and a field spanning 90 to 120.6
        // moves Y to 120, the cast dropping the fraction, so the rectangle now spans 120 to 170.
        RectangleF pr =
            new RectangleF(
                new PointF(
                    p.Left + this.ReportEngineControl.ReportFooterLocation.X,
                    p.Top + this.ReportEngineControl.ReportFooterLocation.Y),
                p.Size);

        // Only fields overlapping this part's top are considered. Y can move down, but the
        // height is left as it is.
        if (pr.Top <= screenPosition.Top && pr.Bottom > screenPosition.Top)
          screenPosition.Y = Math.Max(screenPosition.Y, (int)pr.Bottom);
      }

      return screenPosition;
    }

    /// <summary>
    /// Subtracts the rounded screen location, rounded as in GetScreenPositionRounded, and keeps
    /// button, clicks and delta. Example: a click at (150, 80) on a part whose screen rectangle
    /// starts at (100.7, 40.2) arrives as (50, 40).
    /// </summary>
    private MouseEventArgs ToLocalMouseEventArgs(MouseEventArgs e)
    {
      RectangleF screenPosition = this.GetScreenPosition();
      Rectangle screenPositionRounded = Rectangle.FromLTRB((int)screenPosition.Left, (int)screenPosition.Top, (int)Math.Ceiling(screenPosition.Right), (int)Math.Ceiling(screenPosition.Bottom));

      return new MouseEventArgs(
          e.Button,
          e.Clicks,
          e.X - screenPositionRounded.X,
          e.Y - screenPositionRounded.Y,
          e.Delta);
    }

    #endregion
  }
}
