// ReportEngineControl, input: the control hands its mouse and key events to its MouseHandler and
// KeyboardHandler (Input/*), which act on the current field through its caret (CurrentField), the
// field selection (FieldSelectionContext) and the mouse state kept between events.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering.Input;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
    public partial class ReportEngineControl
    {
        private KeyboardHandler m_KeyboardHandler;
        private MouseHandler m_MouseHandler;
        private readonly CurrentMouseState m_MouseState = new CurrentMouseState();
        private FieldSelectionContext m_SelectionContext;
        private Rendering.CurrentField m_CurrentFieldState;
        private bool m_bTripleClicked;

        internal KeyboardHandler KeyboardHandler
        {
            get { return m_KeyboardHandler ?? (m_KeyboardHandler = new KeyboardHandler(this)); }
        }

        internal MouseHandler MouseHandler
        {
            get { return m_MouseHandler ?? (m_MouseHandler = new MouseHandler(this)); }
        }

        internal CurrentMouseState MouseState
        {
            get { return m_MouseState; }
        }

        internal FieldSelectionContext SelectionContext
        {
            get
            {
                if (m_SelectionContext == null)
                {
                    m_SelectionContext = new FieldSelectionContext(this);
                    m_SelectionContext.SelectionChanged += delegate { Invalidate(); };
                }
                return m_SelectionContext;
            }
        }

        /// <summary>The caret and the selected text of the current field.</summary>
        [System.ComponentModel.Browsable(false)]
        public Rendering.CurrentField CurrentFieldState
        {
            get { return m_CurrentFieldState ?? (m_CurrentFieldState = new Rendering.CurrentField(this)); }
        }

        /// <summary>The fields selected with the mouse (click, control-click, shift-click).</summary>
        public IEnumerable<BaseFieldCommand> SelectedFields
        {
            get { return SelectionContext.GetSelectedFields(); }
        }

        /// <summary>How a date typed into the current field is read.</summary>
        public DateEntryMode DateEntryMode { get; set; }

        /// <summary>Every field of the shown pages: page by page, each in tab order.</summary>
        internal List<BaseFieldCommand> GetFieldsInOrder()
        {
            List<BaseFieldCommand> fields = new List<BaseFieldCommand>();
            foreach (PageCommand page in m_Pages)
                foreach (object o in page.GetFields())
                    if (o is BaseFieldCommand)
                        fields.Add((BaseFieldCommand)o);
            return fields;
        }

        /// <summary>Keeps the caret on the field that has become current.</summary>
        private void SetCurrentFieldState(BaseFieldCommand a_Field)
        {
            if (a_Field != null)
                CurrentFieldState.Set(a_Field);
            else
                CurrentFieldState.Reset();
        }

        /// <summary>Repaints a field whose value was edited and tells that the report changed.</summary>
        internal void OnFieldEdited(BaseFieldCommand a_Field)
        {
            Invalidate(CalculatePageBoundsOnScreen(a_Field));
            OnReportChanged();
        }

        /// <summary>The point on the current page, in inches, under this point of the control.</summary>
        internal PointF PointToInches(Point a_Location)
        {
            Point origin = PageOrigin;
            float ppi = PixelsPerInch;
            return new PointF((a_Location.X - origin.X) / ppi, (a_Location.Y - origin.Y) / ppi);
        }

        private Font CreateFieldFont(float a_fPixelsPerInch)
        {
            // The 8 point font PageRenderer draws the values with.
            return new Font(FontFamily.GenericSansSerif, Math.Max(8f / 72f * a_fPixelsPerInch, 0.1f), GraphicsUnit.World);
        }

        /// <summary>Where, across the field's box, the caret before character a_nIndex is drawn.</summary>
        private float TextX(Graphics a_Graphics, Font a_Font, string a_strText, int a_nIndex, RectangleF a_Bounds)
        {
            if (a_strText.Length == 0)
                return a_Bounds.Left;
            // Measured as PageRenderer lays the value out in the box.
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.None })
            {
                format.SetMeasurableCharacterRanges(new[] { new CharacterRange(0, Math.Max(a_nIndex, 1)) });
                RectangleF r = a_Graphics.MeasureCharacterRanges(a_strText, a_Font, a_Bounds, format)[0].GetBounds(a_Graphics);
                return a_nIndex == 0 ? r.Left : r.Right;
            }
        }

        /// <summary>The caret index in the field's value nearest to this point (inches on the page).</summary>
        internal int CaretIndexAt(BaseFieldCommand a_Field, PointF a_Inches)
        {
            string text = a_Field.GetFieldDataValueAsString(false) ?? string.Empty;
            float ppi = PixelsPerInch;
            RectangleF bounds = PageRenderer.GetBounds(a_Field, PageOrigin, ppi);
            float x = PageOrigin.X + a_Inches.X * ppi;
            int best = 0;
            using (Graphics g = CreateGraphics())
            using (Font font = CreateFieldFont(ppi))
            {
                float bestDistance = float.MaxValue;
                for (int i = 0; i <= text.Length; i++)
                {
                    float distance = Math.Abs(x - TextX(g, font, text, i, bounds));
                    if (distance < bestDistance)
                    {
                        best = i;
                        bestDistance = distance;
                    }
                }
            }
            return best;
        }

        /// <summary>Draws the selected fields, the selected text and the caret of the current field.</summary>
        private void PaintInput(Graphics a_Graphics)
        {
            float ppi = PixelsPerInch;
            if (m_SelectionContext != null)
                using (Pen pen = new Pen(Color.DarkOrange, 2))
                    foreach (BaseFieldCommand field in m_SelectionContext.GetSelectedFields())
                        if (field.ParentPage == CurrentPage)
                            a_Graphics.DrawRectangle(pen, CalculatePageBoundsOnScreen(field));

            Rendering.CurrentField caret = m_CurrentFieldState;
            if (caret == null || caret.FieldCommand == null || caret.FieldCommand != m_CurrentField
                || caret.FieldCommand is CheckBoxRadioButtonBaseCommand || !Focused)
                return;
            string text = caret.FieldCommand.GetFieldDataValueAsString(false) ?? string.Empty;
            RectangleF bounds = PageRenderer.GetBounds(caret.FieldCommand, PageOrigin, ppi);
            using (Graphics g = CreateGraphics())
            using (Font font = CreateFieldFont(ppi))
            {
                if (caret.SelectionLength > 0)
                {
                    int start = Math.Min(caret.SelectionStart, text.Length);
                    int end = Math.Min(start + caret.SelectionLength, text.Length);
                    float left = TextX(g, font, text, start, bounds);
                    float right = TextX(g, font, text, end, bounds);
                    using (Brush brush = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
                        a_Graphics.FillRectangle(brush, left, bounds.Top + 1, right - left, bounds.Height - 2);
                }
                float x = TextX(g, font, text, Math.Min(caret.CaretIndex, text.Length), bounds);
                a_Graphics.DrawLine(Pens.Black, x, bounds.Top + 2, x, bounds.Bottom - 2);
            }
        }

        private void RouteMouse(BaseFieldCommand a_Field, MouseAction a_Action, MouseEventArgs e, MouseClickCount a_Clicks = MouseClickCount.None)
        {
            MouseHandler.HandleMouseActionForCommand(new MouseParams(a_Field, a_Action, this,
                PointToScreen(e.Location), PointToInches(e.Location), e.Button, a_Clicks));
        }

        /// <summary>
        /// The press after a double click, at the same place and in time, is a triple click;
        /// the (double) click that follows it is then not handed on.
        /// </summary>
        private void RouteMouseDown(MouseEventArgs e)
        {
            BaseFieldCommand field = FieldAt(e.Location);
            m_bTripleClicked = m_MouseState.IsTripleClick();
            if (e.Clicks == 2 && !m_bTripleClicked)
                m_MouseState.SetLastDoubleClick();
            else
                m_MouseState.ResetDoubleClick();
            m_MouseState.ResetMouseDown();
            m_MouseState.SetMouseDownPoint(e.Location);
            m_MouseState.SetMouseDownFieldCommand(field);
            // A press in the edit field being typed into puts the caret there and anchors a selection.
            if (field is EditCommand && e.Button == MouseButtons.Left && CurrentFieldState.FieldCommand == field)
            {
                CurrentFieldState.MoveCaret(CaretIndexAt(field, PointToInches(e.Location)));
                CurrentFieldState.Anchor = CurrentFieldState.CaretIndex;
            }
            RouteMouse(field, MouseAction.ButtonDown, e);
            if (m_bTripleClicked)
                RouteMouse(field, MouseAction.Click, e, MouseClickCount.Triple);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (ProcessInput)
                RouteMouse(FieldAt(e.Location), MouseAction.ButtonUp, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!ProcessInput)
                return;
            // While the button is held the field pressed keeps the moves (a drag past its edge).
            BaseFieldCommand field = e.Button != MouseButtons.None && m_MouseState.MouseDownFieldCommand != null
                ? m_MouseState.MouseDownFieldCommand : FieldAt(e.Location);
            if (field == null)
                Cursor = Cursors.Default;
            RouteMouse(field, MouseAction.Move, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ProcessInput && !m_bTripleClicked)
                RouteMouse(FieldAt(e.Location), MouseAction.Click, e, MouseClickCount.Single);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (ProcessInput && !m_bTripleClicked)
                RouteMouse(FieldAt(e.Location), MouseAction.Click, e, MouseClickCount.Double);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (ProcessInput && !e.Handled)
                KeyboardHandler.HandleKeyboardActionForCommand(new KeyboardParams(m_CurrentField, KeyboardAction.KeyUp, e));
        }

        protected override bool IsInputChar(char charCode)
        {
            return KeyboardHandler.IsInputChar(charCode) || base.IsInputChar(charCode);
        }
    }
}
