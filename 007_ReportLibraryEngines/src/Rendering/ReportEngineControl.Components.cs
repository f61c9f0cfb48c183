// ReportEngineControl, user components: the lightweight parts (headers, buttons, labels, text boxes;
// UserComponents/*) the control draws over its page, and hands clicks and keys to.
using System;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
    public partial class ReportEngineControl
    {
        /// <summary>
        /// Created only on the first read of UserComponents; until then painting and hit testing
        /// have nothing to do and no mouse or key events are routed to parts.
        /// </summary>
        private ComponentCollection m_UserComponents;
        private ReportFooter m_ReportFooter;
        private UserComponent m_FocusedComponent;
        private UserComponent m_MouseOverComponent;

        /// <summary>The top-level parts drawn over the page, in control coordinates.</summary>
        [System.ComponentModel.Browsable(false)]
        public ComponentCollection UserComponents
        {
            get
            {
                // The handlers are hooked up here, once: the field is set before the getter
                // returns, so later reads skip this block and no handler is attached twice.
                if (m_UserComponents == null)
                {
                    // A null parent makes the collection the top level, whose parts are placed in
                    // control coordinates.
                    m_UserComponents = new ComponentCollection(null);
                    MouseDown += UserComponents_MouseDown;
                    MouseUp += UserComponents_MouseUp;
                    MouseMove += UserComponents_MouseMove;
                    MouseClick += UserComponents_MouseClick;
                    MouseDoubleClick += UserComponents_MouseDoubleClick;
                    MouseWheel += UserComponents_MouseWheel;
                    KeyDown += UserComponents_KeyDown;
                    KeyUp += UserComponents_KeyUp;
                    KeyPress += UserComponents_KeyPress;
                }
                return m_UserComponents;
            }
        }

        /// <summary>The footer strip of the report and the parts on it.</summary>
        [System.ComponentModel.Browsable(false)]
        public ReportFooter ReportFooter
        {
            // Built on first access with this control as its owner, and the same footer is
            // returned after that.
            get { return m_ReportFooter ?? (m_ReportFooter = new ReportFooter(this)); }
        }

        /// <summary>Where the footer's parts are placed on the control.</summary>
        public Point ReportFooterLocation { get; set; }

        /// <summary>The panel that scrolls the report: this control.</summary>
        [System.ComponentModel.Browsable(false)]
        public ReportEngineControl ReportPanel
        {
            get { return this; }
        }

        /// <summary>How far the report is scrolled, in report pixels (unzoomed).</summary>
        public PointF ScrollPosition
        {
            get
            {
                // AutoScrollPosition is negative once scrolled, so it is negated and divided by
                // the zoom and DPI scale; for example X = -300 with Zoom 1.5 and DPIMultiplier 1
                // gives 200 report pixels.
                float scale = (float)Zoom * DPIMultiplier;
                return new PointF(-AutoScrollPosition.X / scale, -AutoScrollPosition.Y / scale);
            }
        }

        /// <summary>The part that takes the keys; null when the page's fields take them.</summary>
        [System.ComponentModel.Browsable(false)]
        public UserComponent FocusedComponent
        {
            get { return m_FocusedComponent; }
            set { FocusComponent(value); }
        }

        public void FocusComponent(UserComponent a_Component)
        {
            // Focusing the part that already has focus does nothing, so it is not told it lost and
            // regained focus.
            if (a_Component == m_FocusedComponent)
                return;
            UserComponent old = m_FocusedComponent;
            // The field is updated before either part is told, so during old.SetFocused(false)
            // FocusedComponent already names the new part.
            m_FocusedComponent = a_Component;
            if (old != null)
                old.SetFocused(false);
            if (a_Component != null)
            {
                // The page's current field is cleared so keys go to the part and not to a field;
                // focusing null leaves the current field as it was.
                SetCurrentField(null);
                a_Component.SetFocused(true);
            }
        }

        /// <summary>Repaints this part's area (null: the whole control).</summary>
        public void InvalidatePrimary(UserComponent a_Component)
        {
            if (a_Component == null)
                Invalidate();
            else
            {
                Rectangle r = a_Component.GetScreenPositionRounded();
                // One pixel is added on each side so that an edge lost when the bounds are
                // rounded, such as a border, is repainted too.
                r.Inflate(1, 1);
                Invalidate(r);
            }
        }

        /// <summary>Paints the visible parts over the page (called at the end of OnPaint).</summary>
        private void PaintUserComponents(PaintEventArgs e)
        {
            if (m_UserComponents == null)
                return;
            ComponentPaintEventArgs args = new ComponentPaintEventArgs(e.Graphics, e.ClipRectangle);
            // Parts paint in collection order, so a later part draws over an earlier one;
            // GetUserComponentAt walks the same order backwards to match.
            foreach (UserComponent component in m_UserComponents)
            {
                if (component.Visible)
                    component.Paint(args);
            }
        }

        /// <summary>The topmost part under this control point, or null.</summary>
        public UserComponent GetUserComponentAt(Point a_Location)
        {
            if (m_UserComponents == null)
                return null;
            // Searching from the last root to the first finds the topmost part; a hidden root is
            // skipped together with all its children.
            for (int i = m_UserComponents.Count - 1; i >= 0; i--)
            {
                UserComponent root = m_UserComponents[i];
                if (!root.Visible)
                    continue;
                UserComponent found = root.GetChildAtScreenPoint(a_Location);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void UserComponents_MouseDown(object sender, MouseEventArgs e)
        {
            UserComponent c = GetUserComponentAt(e.Location);
            // A press on no part takes focus away from any part, leaving the keys to the page's
            // fields.
            if (c == null)
            {
                FocusComponent(null);
                return;
            }
            // A disabled part under the cursor absorbs the press: focus stays where it was and the
            // part gets no event.
            if (c.Enabled)
            {
                c.Focus();
                c.OnReportMouseDown(e);
            }
        }

        private void UserComponents_MouseUp(object sender, MouseEventArgs e)
        {
            UserComponent c = GetUserComponentAt(e.Location);
            if (c != null && c.Enabled)
                c.OnReportMouseUp(e);
        }

        private void UserComponents_MouseMove(object sender, MouseEventArgs e)
        {
            UserComponent c = GetUserComponentAt(e.Location);
            // Enter and leave are raised only when the part under the cursor changes, and both
            // parts are repainted so their hover look updates; the cursor follows the new part or
            // returns to the default.
            if (c != m_MouseOverComponent)
            {
                if (m_MouseOverComponent != null)
                {
                    m_MouseOverComponent.OnMouseLeave();
                    m_MouseOverComponent.Invalidate();
                }
                m_MouseOverComponent = c;
                if (c != null)
                {
                    c.OnMouseEnter();
                    c.Invalidate();
                }
                Cursor = c != null ? c.Cursor : Cursors.Default;
            }
            // Moves within one part go straight to it without a new enter.
            if (c != null && c.Enabled)
                c.OnReportMouseMove(e);
        }

        private void UserComponents_MouseClick(object sender, MouseEventArgs e)
        {
            UserComponent c = GetUserComponentAt(e.Location);
            if (c != null && c.Enabled)
            {
                // The part gets the mouse details first and then its plain click.
                c.OnReportMouseClick(e);
                c.OnClick();
            }
        }

        private void UserComponents_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            UserComponent c = GetUserComponentAt(e.Location);
            if (c != null && c.Enabled)
                c.OnReportMouseDoubleClick(e);
        }

        private void UserComponents_MouseWheel(object sender, MouseEventArgs e)
        {
            UserComponent c = GetUserComponentAt(e.Location);
            // Only the location is passed on, so the part gets no wheel distance or direction.
            if (c != null && c.Enabled)
                c.OnReportMouseScroll(e.Location);
        }

        private void UserComponents_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_FocusedComponent != null && m_FocusedComponent.Enabled)
            {
                m_FocusedComponent.OnKeyDown(e);
                // Marking the key handled lets later handlers that check Handled skip a key the
                // focused part already took; KeyUp below is passed on without this.
                e.Handled = true;
            }
        }

        private void UserComponents_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_FocusedComponent != null && m_FocusedComponent.Enabled)
                m_FocusedComponent.OnKeyUp(e);
        }

        private void UserComponents_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_FocusedComponent != null && m_FocusedComponent.Enabled)
            {
                m_FocusedComponent.OnKeyPress(e);
                e.Handled = true;
            }
        }
    }

    /// <summary>The footer strip of a ReportEngineControl: the parts it holds and a refresh of what it shows.</summary>
    public class ReportFooter
    {
        private readonly ReportEngineControl m_Owner;

        public ReportFooter(ReportEngineControl a_Owner)
        {
            m_Owner = a_Owner;
            // The footer's parts sit in their own top-level collection, apart from UserComponents.
            ComponentCollection = new ComponentCollection(null);
        }

        public ComponentCollection ComponentCollection { get; private set; }

        /// <summary>Shows the footer's state again (after a part's export data changed).</summary>
        public void RefreshState()
        {
            // The whole owner control is repainted, not just the footer's area.
            m_Owner.Invalidate();
        }
    }
}
