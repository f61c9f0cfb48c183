// ReportEngineControl: the control that shows the pages of a ReportEngine's report and edits their
// fields (draws the current page, takes clicks and typing into the current field, navigates pages).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering.Input;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
    public partial class ReportEngineControl : UserControl
    {
        /// <summary>Mouse moves smaller than this many pixels are not a drag.</summary>
        public const int PIXEL_MOUSE_MOVE_MARGIN = 4;
        /// <summary>
        /// CalculatePageBoundsOnScreen returns this for a null command. Contains is false for every
        /// point of an empty rectangle, so FieldAt can never match it.
        /// </summary>
        public static readonly Rectangle EMPTY_RECT = Rectangle.Empty;

        /// <summary>
        /// This is the engine whose DisplayPagesChanged event this control handles. The
        /// ReportEngine setter moves the handler, so only the engine held here stays subscribed.
        /// </summary>
        private ReportEngine m_Engine;
        /// <summary>
        /// Holds the pages shown, in the order SetPages was given them. Indices into this list are
        /// 0-based, while the public page numbers are 1-based.
        /// </summary>
        private readonly List<PageCommand> m_Pages = new List<PageCommand>();
        /// <summary>
        /// Index into m_Pages. SetPages sets it to -1 when the list is empty and to 0 otherwise,
        /// and NavigatePageNumber only stores indices it has range-checked.
        /// </summary>
        private int m_nCurrentPage = -1;
        /// <summary>
        /// Holds the field with the caret, or null. Page changes clear it.
        /// </summary>
        private BaseFieldCommand m_CurrentField;
        /// <summary>
        /// The Zoom setter keeps this above zero.
        /// </summary>
        private double m_dZoom = 1.0;

        public event EventHandler ReportChanged;
        public event EventHandler CurrentFieldChanged;

        public ReportEngineControl()
        {
            // Double buffering with user paint lets OnPaint draw the whole control at once.
            // Selectable lets the control take focus, so its key overrides receive keys.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = Color.Gray;
            // A default engine exists and is subscribed before any ReportEngine is assigned.
            m_Engine = new ReportEngine();
            m_Engine.DisplayPagesChanged += Engine_DisplayPagesChanged;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReportEngine ReportEngine
        {
            get { return m_Engine; }
            set
            {
                // The handler is removed from the outgoing engine before the swap, so that engine
                // no longer calls into this control. Null is allowed on either side.
                if (m_Engine != null) m_Engine.DisplayPagesChanged -= Engine_DisplayPagesChanged;
                m_Engine = value;
                if (m_Engine != null) m_Engine.DisplayPagesChanged += Engine_DisplayPagesChanged;
                // The pages of the previous engine are dropped, and this also raises
                // ReportChanged.
                SetPages(null);
            }
        }

        [Browsable(false)]
        public ReportEngine Engine
        {
            get { return m_Engine; }
        }

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        /// <summary>Input is taken only when the report may be edited.</summary>
        public bool ProcessInput
        {
            // The mouse and key overrides check this, so a read-only control still takes focus but
            // edits nothing.
            get { return !ReadOnly; }
        }

        /// <summary>True while a field has the caret.</summary>
        public bool InEditMode
        {
            get { return m_CurrentField != null; }
        }

        public string FormPath { get; set; }

        public string PhotosPath { get; set; }

        /// <summary>Scale of the page on screen (1 = 100%).</summary>
        [DefaultValue(1.0)]
        public double Zoom
        {
            get { return m_dZoom; }
            set
            {
                // A zero or negative zoom would give an empty or inverted page size, so it is
                // rejected before any state changes.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value");
                m_dZoom = value;
                // The scroll area depends on zoom through PageSizeOnScreen, so it must be resized
                // before repainting.
                UpdateScrollSize();
                Invalidate();
            }
        }

        /// <summary>Screen pixels per inch divided by 96.</summary>
        public float DPIMultiplier
        {
            get
            {
                // The result is DpiX divided by 96, so a 144 DPI screen gives 1.5. The Graphics is
                // disposed after each read.
                using (Graphics g = CreateGraphics())
                    return g.DpiX / 96f;
            }
        }

        /// <summary>Screen pixels per page inch at the current zoom.</summary>
        private float PixelsPerInch
        {
            // For example, zoom 1.5 on a 144 DPI screen gives 96 × 1.5 × 1.5 = 216 pixels per page
            // inch.
            get { return (float)(96.0 * m_dZoom) * DPIMultiplier; }
        }

        #region Pages

        /// <summary>Shows these pages (null: none) from the first one.</summary>
        public void SetPages(IEnumerable<PageCommand> a_Pages)
        {
            // The caller's sequence is enumerated once, and its elements are copied into this
            // control's own list.
            m_Pages.Clear();
            if (a_Pages != null)
                m_Pages.AddRange(a_Pages);
            // The old field is cleared directly, not through SetCurrentField. So its live content
            // is not committed and CurrentFieldChanged is not raised.
            m_CurrentField = null;
            m_nCurrentPage = m_Pages.Count > 0 ? 0 : -1;
            UpdateScrollSize();
            ShowQuickNotes();
            Invalidate();
            OnReportChanged();
        }

        /// <summary>Shows every page of these forms, in order.</summary>
        public void SetForms(IEnumerable<FormCommand> a_Forms)
        {
            // All forms' pages are gathered first and shown by one SetPages call, so ReportChanged
            // fires once. a_Forms must not be null, because foreach would throw.
            List<PageCommand> pages = new List<PageCommand>();
            foreach (FormCommand form in a_Forms)
                pages.AddRange(form.GetPages());
            SetPages(pages);
        }

        public int PageCount
        {
            get { return m_Pages.Count; }
        }

        /// <summary>1-based number of the page shown; 0 when there is none.</summary>
        public int CurrentPageNumber
        {
            // With no pages this is -1 + 1 = 0.
            get { return m_nCurrentPage + 1; }
        }

        public PageCommand CurrentPage
        {
            // This relies on m_nCurrentPage being -1 or a valid index.
            get { return m_nCurrentPage >= 0 ? m_Pages[m_nCurrentPage] : null; }
        }

        /// <summary>The page with this 1-based number, or null.</summary>
        public PageCommand GetPageCommand(int a_nPageNumber)
        {
            // A number outside 1..PageCount returns null instead of throwing.
            return a_nPageNumber >= 1 && a_nPageNumber <= m_Pages.Count ? m_Pages[a_nPageNumber - 1] : null;
        }

        /// <summary>Shows the page with this 1-based number; false when there is no such page.</summary>
        public bool NavigatePageNumber(int a_nPageNumber)
        {
            // An empty page list rejects every number here.
            if (a_nPageNumber < 1 || a_nPageNumber > m_Pages.Count)
                return false;
            // Asking for the page already shown resets nothing and still returns true.
            if (m_nCurrentPage != a_nPageNumber - 1)
            {
                // Clearing the field through SetCurrentField commits its live content before the
                // page is left.
                SetCurrentField(null);
                m_nCurrentPage = a_nPageNumber - 1;
                // The new page starts scrolled to its top-left corner.
                AutoScrollPosition = Point.Empty;
                UpdateScrollSize();
                ShowQuickNotes();
                Invalidate();
            }
            return true;
        }

        #endregion

        #region Fields

        /// <summary>The field that takes typing, on the current page.</summary>
        public BaseFieldCommand CurrentField
        {
            get { return m_CurrentField; }
        }

        public bool SetCurrentField(BaseFieldCommand a_Field)
        {
            // Setting the same field again, including null while already null, neither commits nor
            // raises the event.
            if (a_Field == m_CurrentField)
                return true;
            // The outgoing field commits its live content before it is replaced.
            if (m_CurrentField != null)
                m_CurrentField.CommitLiveContent();
            m_CurrentField = a_Field;
            SetCurrentFieldState(a_Field);
            Invalidate();
            if (CurrentFieldChanged != null)
                CurrentFieldChanged(this, EventArgs.Empty);
            // Every path returns true.
            return true;
        }

        /// <summary>Fields of the current page in tab order.</summary>
        private List<BaseFieldCommand> GetPageFields()
        {
            List<BaseFieldCommand> fields = new List<BaseFieldCommand>();
            PageCommand page = CurrentPage;
            if (page != null)
            {
                // Objects that are not BaseFieldCommand are skipped. Tab order is the order
                // GetFields yields.
                foreach (object o in page.GetFields())
                {
                    BaseFieldCommand field = o as BaseFieldCommand;
                    if (field != null)
                        fields.Add(field);
                }
            }
            return fields;
        }

        /// <summary>Moves the caret to the next (or previous) field of the page; false at the end.</summary>
        public bool MoveToField(bool a_bForward)
        {
            List<BaseFieldCommand> fields = GetPageFields();
            if (fields.Count == 0)
                return false;
            // A current field that is not on this page gives -1 and is treated as no field.
            int index = m_CurrentField == null ? -1 : fields.IndexOf(m_CurrentField);
            // Example with 3 fields: with none current, forward gives 0 and backward gives 2. From
            // index 2, forward gives 3, which the next check rejects.
            int next = index < 0 ? (a_bForward ? 0 : fields.Count - 1) : index + (a_bForward ? 1 : -1);
            // There is no wrap at either end; the caret stays where it was.
            if (next < 0 || next >= fields.Count)
                return false;
            return SetCurrentField(fields[next]);
        }

        /// <summary>The field of the current page under this point of the control, or null.</summary>
        public BaseFieldCommand FieldAt(Point a_Location)
        {
            // Where fields overlap, the first one in tab order wins.
            foreach (BaseFieldCommand field in GetPageFields())
            {
                if (CalculatePageBoundsOnScreen(field).Contains(a_Location))
                    return field;
            }
            return null;
        }

        /// <summary>Where this command of the current page is on the control, in pixels.</summary>
        public Rectangle CalculatePageBoundsOnScreen(BaseCommand a_Command)
        {
            if (a_Command == null)
                return EMPTY_RECT;
            // Rectangle.Round rounds each float edge to the nearest pixel.
            return Rectangle.Round(PageRenderer.GetBounds(a_Command, PageOrigin, PixelsPerInch));
        }

        private Point PageOrigin
        {
            // The page sits 8 pixels inside the padding. AutoScrollPosition is zero or negative,
            // so the origin moves up and left as the view scrolls.
            get { return new Point(AutoScrollPosition.X + Padding.Left + 8, AutoScrollPosition.Y + Padding.Top + 8); }
        }

        private Size PageSizeOnScreen
        {
            get
            {
                PageCommand page = CurrentPage;
                if (page == null)
                    return Size.Empty;
                float ppi = PixelsPerInch;
                // Ceiling rounds any partial pixel up so the page edge is not cut. For example, a
                // width of 8.5 at 144 pixels per inch gives 1224.
                return new Size((int)Math.Ceiling(page.Width * ppi), (int)Math.Ceiling(page.Height * ppi));
            }
        }

        #endregion

        #region Painting and input

        private void UpdateScrollSize()
        {
            Size page = PageSizeOnScreen;
            AutoScroll = true;
            // The extra 16 pixels are the 8-pixel margin from PageOrigin on each side. An empty
            // size removes the scroll bars when there is no page.
            AutoScrollMinSize = page.IsEmpty ? Size.Empty : new Size(page.Width + 16, page.Height + 16);
            OnScrollSizeChange();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PageCommand page = CurrentPage;
            if (page != null)
            {
                Point origin = PageOrigin;
                // The page area is filled white first, so DrawPage draws onto a blank sheet.
                // DrawPage is also passed m_CurrentField.
                e.Graphics.FillRectangle(Brushes.White, new Rectangle(origin, PageSizeOnScreen));
                PageRenderer.DrawPage(e.Graphics, page, origin, PixelsPerInch, true, m_CurrentField);
                PaintInput(e.Graphics);
            }
            // User components are painted even when no page is shown.
            PaintUserComponents(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Focus is taken on every click so that keys reach this control.
            Focus();
            if (ProcessInput)
            {
                // Clicking outside every field passes null, which commits the old field and leaves
                // edit mode.
                SetCurrentField(FieldAt(e.Location));
                RouteMouseDown(e);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true makes Tab, Enter and the arrows arrive in OnKeyDown instead of moving
            // focus between controls.
            if (KeyboardHandler.IsInputKey(keyData))
                return true;
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // A key already handled by a KeyDown subscriber goes no further.
            if (!ProcessInput || e.Handled)
                return;
            // RaiseFieldKey does not mark the key handled, so KeyboardHandler still sees it
            // afterwards. Its params carry m_CurrentField, which may be null.
            RaiseFieldKey(e);
            KeyboardHandler.HandleKeyboardActionForCommand(new KeyboardParams(m_CurrentField, KeyboardAction.KeyDown, e));
            if (e.Handled)
                return;
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Enter:
                    // Shift reverses direction. Enter has already reached the engine's Enter
                    // handler in RaiseFieldKey, so it also moves the caret unless KeyboardHandler
                    // marked it handled.
                    MoveToField(!e.Shift);
                    e.Handled = true;
                    break;
                case Keys.PageDown:
                    // Past the last page NavigatePageNumber returns false and nothing changes, but
                    // the key still counts as handled.
                    NavigatePageNumber(CurrentPageNumber + 1);
                    e.Handled = true;
                    break;
                case Keys.PageUp:
                    NavigatePageNumber(CurrentPageNumber - 1);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// An arrow or Enter key on the current field goes to the engine's handler of that key (an
        /// edit field's arrows through its own On*Arrow).
        /// </summary>
        private void RaiseFieldKey(KeyEventArgs e)
        {
            BaseFieldCommand field = m_CurrentField;
            ReportEngine engine = field == null ? null : field.ParentReportEngine;
            // Nothing happens with no current field, or when the field has no parent engine. The
            // handlers used are the field's own engine's, not necessarily m_Engine's.
            if (engine == null)
                return;
            EditCommand edit = field as EditCommand;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    // EditCommand fields handle arrows themselves; every other field sends the
                    // arrow to its engine.
                    if (edit != null) edit.OnUpArrow(this); else engine.UpArrow(this, field);
                    break;
                case Keys.Down:
                    if (edit != null) edit.OnDownArrow(this); else engine.DownArrow(this, field);
                    break;
                case Keys.Left:
                    if (edit != null) { if (e.Control) edit.OnCtrlLeftArrow(this); else edit.OnLeftArrow(this); }
                    else if (e.Control) engine.CtrlLeftArrow(this, field); else engine.LeftArrow(this, field);
                    break;
                case Keys.Right:
                    if (edit != null) { if (e.Control) edit.OnCtrlRightArrow(this); else edit.OnRightArrow(this); }
                    else if (e.Control) engine.CtrlRightArrow(this, field); else engine.RightArrow(this, field);
                    break;
                case Keys.Enter:
                    // Ctrl is tested before Shift, so Ctrl+Shift+Enter goes to CtrlEnterKey.
                    if (e.Control) engine.CtrlEnterKey(this, field);
                    else if (e.Shift) engine.ShiftEnterKey(this, field);
                    else engine.EnterKey(this, field);
                    break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Unlike KeyDown, a typed character is dropped when no field has the caret.
            if (!ProcessInput || m_CurrentField == null || e.Handled)
                return;
            KeyboardHandler.HandleKeyboardActionForCommand(new KeyboardParams(m_CurrentField, KeyboardAction.KeyPress, e));
        }

        protected virtual void OnReportChanged()
        {
            // SetPages raises this; subclasses can override it to act before or instead of the
            // subscribers.
            if (ReportChanged != null)
                ReportChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
