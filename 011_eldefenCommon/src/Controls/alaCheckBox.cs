/*
 * Paints a check box entirely itself. OnPaint clears the client area and draws the 13-pixel box
 * through GlassDraw, passing the hover flag that the mouse handlers keep. It then adds the mark
 * for the current CheckState and draws the text beside the box. BoxRectangle fixes where the box
 * goes, and the text rectangle in OnPaint mirrors it, so both switch sides together with
 * RightToLeft.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Check box whose box is drawn with the glass background of GlassDraw and a check mark (or
    /// a filled square for the indeterminate state); the text follows TextAlign and RightToLeft.
    /// </summary>
    public class alaCheckBox : CheckBox
    {
        /// <summary>
        /// Side of the box in pixels; the box position, mark inset and text offset are all derived
        /// from it.
        /// </summary>
        private const int BOX_SIZE = 13;

        private bool m_bHasBackground = true;
        private bool m_bHovering;

        public alaCheckBox()
        {
            // UserPaint and AllPaintingInWmPaint hand all drawing to OnPaint;
            // SupportsTransparentBackColor allows a transparent BackColor.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public CheckBoxStyle Style { get; set; }

        /// <summary>
        /// When false the control's BackColor is not painted, so the parent shows through.
        /// </summary>
        public bool HasBackground
        {
            get { return m_bHasBackground; }
            set { m_bHasBackground = value; this.Invalidate(); }
        }

        /// <summary>
        /// Another name for the base ThreeState; it stores nothing.
        /// </summary>
        public bool HasThreeState
        {
            get { return this.ThreeState; }
            set { this.ThreeState = value; }
        }

        /// <summary>
        /// Where the box is drawn: at the left, or at the right in right-to-left layout.
        /// </summary>
        public Rectangle BoxRectangle
        {
            get
            {
                // Centres the box vertically: a height of 17 gives y = 2. With right-to-left
                // layout, a width of 100 gives x = 100 - 13 - 1 = 86.
                int y = (this.Height - BOX_SIZE) / 2;
                int x = this.RightToLeft == RightToLeft.Yes ? this.Width - BOX_SIZE - 1 : 0;
                return new Rectangle(x, y, BOX_SIZE, BOX_SIZE);
            }
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            // The hover flag feeds the glass background, and Invalidate repaints it at once;
            // leaving clears it the same way.
            m_bHovering = true;
            base.OnMouseEnter(eventargs);
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            m_bHovering = false;
            base.OnMouseLeave(eventargs);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // The whole client area is always filled. Without a background it takes the parent's
            // colour, or SystemColors.Control when there is no parent.
            Color back = m_bHasBackground ? this.BackColor : (this.Parent != null ? this.Parent.BackColor : SystemColors.Control);
            using (SolidBrush brush = new SolidBrush(back))
                g.FillRectangle(brush, this.ClientRectangle);

            Rectangle box = this.BoxRectangle;
            // The hover flag and Enabled are passed so the box follows the mouse and the disabled
            // state.
            GlassDraw.DrawButtonBackground(g, box, GlassDraw.ButtonShape.Rectangle, 2, Color.White,
                                           Color.FromArgb(200, 255, 255, 255), Color.FromArgb(220, 100, 100, 100),
                                           Color.FromArgb(50, 255, 255, 255), Color.FromArgb(180, 245, 252, 255),
                                           false, m_bHovering, false, this.Enabled, 0.0f);

            // A disabled box draws its mark in GrayText, matching the text below.
            Color markColor = this.Enabled ? Color.FromArgb(33, 33, 33) : SystemColors.GrayText;
            if (this.CheckState == CheckState.Checked)
            {
                using (Pen pen = new Pen(markColor, 2))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // The tick's points are relative to the box: for a box at (0, 2) it runs (3,
                    // 8), (5, 11), (10, 5).
                    g.DrawLines(pen, new Point[]
                        {
                            new Point(box.X + 3, box.Y + 6),
                            new Point(box.X + 5, box.Y + 9),
                            new Point(box.X + 10, box.Y + 3)
                        });
                }
            }
            else if (this.CheckState == CheckState.Indeterminate)
            {
                // A 7-pixel square (13 - 6) inset 3 pixels, which leaves the same margin on every
                // side.
                using (SolidBrush brush = new SolidBrush(markColor))
                    g.FillRectangle(brush, box.X + 3, box.Y + 3, BOX_SIZE - 6, BOX_SIZE - 6);
            }

            // The text starts 4 pixels past the box. A width of 100 gives a text area from x = 17,
            // 83 wide. In right-to-left layout the same width starts at 0 and ends before the box
            // at 86.
            Rectangle text = this.RightToLeft == RightToLeft.Yes
                ? new Rectangle(0, 0, this.Width - BOX_SIZE - 4, this.Height)
                : new Rectangle(BOX_SIZE + 4, 0, this.Width - BOX_SIZE - 4, this.Height);

            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            // Right alignment in right-to-left layout keeps the text against the box.
            if (this.RightToLeft == RightToLeft.Yes)
                flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(g, this.Text, this.Font, text, this.Enabled ? this.ForeColor : SystemColors.GrayText, flags);

            // The focus rectangle frames the text area, not the box.
            if (this.Focused && this.ShowFocusCues)
                ControlPaint.DrawFocusRectangle(g, text);
        }
    }
}
