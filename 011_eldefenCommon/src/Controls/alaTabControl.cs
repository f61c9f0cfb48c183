/*
 * Owner-draws a TabControl: a content panel in a chosen shape and colour, and rounded-top tabs
 * filled with gradients for the selected, hovered and normal states. Mouse moves track which tab
 * is under the pointer and repaint when that changes, and leaving the control clears it. All
 * drawing happens in OnPaintBackground, while WndProc widens the native display rectangle so the
 * pages cover the painted panel. Setting any appearance property repaints the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace eldefen.Common.Controls
{
    #region class alaTabControl

    public class alaTabControl : TabControl
    {
        #region Private Members

        /// <summary>
        /// TCM_FIRST is the base of the Win32 tab control messages, 0x1300; OR with 40 gives
        /// TCM_ADJUSTRECT, 4904, the message the native control answers to convert between window
        /// and display rectangles.
        /// </summary>
        private const int TCM_FIRST = 4864;
        private const uint TCM_ADJUSTRECT = TCM_FIRST | 40;

        /// <summary>
        /// These blends are shared by all instances and built once in the static constructor; each
        /// is a three-stop gradient picked per tab while painting.
        /// </summary>
        private static readonly ColorBlend normalBlend;
        private static readonly ColorBlend selectedBlend;
        private static readonly ColorBlend hoverBlend;

        /// <summary>
        /// This is the corner size passed to GlassDraw.CreateShape for a tab's outer outline; the
        /// inner outline uses one less.
        /// </summary>
        private int tabCornerFactor;
        private Color tabBackColor;
        private Color tabInnerBorderColor;
        private Color tabOuterBorderColor;
        private Color tabGlowColor;
        private Color tabShineColor;
        private float glowOpacity;
        private bool showFullBorder = false;
        private Color borderColor;
        private Color backgroundColor;
        private GlassDraw.ButtonShape contentPanelShape;
        private int contentPanelCornerRadius;
        private bool hasBorders;
        /// <summary>
        /// Index of the tab under the mouse, or null when the pointer is over no tab or has left
        /// the control; compared with a tab index while painting, null matches none.
        /// </summary>
        private int? hoveredTabIndex;

        #endregion Private Members
        #region Public Properties

        [DefaultValue(5), Category("Tab Appearance")]
        [Description("The tab corner factor.")]
        [Browsable(true)]
        public int TabCornerFactor
        {
            get { return this.tabCornerFactor; }
            // Each setter here calls Invalidate, so the new value shows on the next paint without
            // further calls.
            set { this.tabCornerFactor = value; this.Invalidate(); }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "Black")]
        [Description("The tab back color.")]
        [Browsable(true)]
        public Color TabBackColor
        {
            get { return this.tabBackColor; }
            set { this.tabBackColor = value; this.Invalidate(); }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "DarkGray")]
        [Description("The tab inner border color.")]
        [Browsable(true)]
        public Color TabInnerBorderColor
        {
            get { return this.tabInnerBorderColor; }
            set { this.tabInnerBorderColor = value; this.Invalidate(); }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "Black")]
        [Description("The tab outer border color.")]
        [Browsable(true)]
        public Color TabOuterBorderColor
        {
            get { return this.tabOuterBorderColor; }
            set { this.tabOuterBorderColor = value; this.Invalidate(); }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "141,189,255")]
        [Description("The tab glow color.")]
        [Browsable(true)]
        public Color TabGlowColor
        {
            get { return this.tabGlowColor; }
            set { this.tabGlowColor = value; this.Invalidate(); }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "White")]
        [Description("The tab shine color.")]
        [Browsable(true)]
        public Color TabShineColor
        {
            get { return this.tabShineColor; }
            set { this.tabShineColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Values above 1 act as 1, and 0 or below draws no glow.
        /// </summary>
        [Category("Tab Appearance"), DefaultValue(0)]
        [Description("The tab glow opacity.")]
        [Browsable(true)]
        public float GlowOpacity
        {
            get { return this.glowOpacity; }
            set { this.glowOpacity = value; this.Invalidate(); }
        }

        [Category("Appearance"), DefaultValue(false)]
        [Description("Set to true to show a border around the entire content area; otherwise, just the top border (under the tabs) will be shown.")]
        [Browsable(true)]
        public bool ShowFullBorder
        {
            get { return this.showFullBorder; }
            set { this.showFullBorder = value; this.Invalidate(); }
        }

        [Category("Appearance"), DefaultValue(typeof(Color), "128,128,128")]
        [Description("The border color.")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; this.Invalidate(); }
        }

        [Category("Appearance"), DefaultValue(typeof(Color), "White")]
        [Description("The background color.")]
        [Browsable(true)]
        public Color BackgroundColor
        {
            get { return this.backgroundColor; }
            set { this.backgroundColor = value; this.Invalidate(); }
        }

        [Category("Appearance"), DefaultValue(GlassDraw.ButtonShape.Rectangle)]
        [Description("The shape of the content panels.")]
        [Browsable(true)]
        public GlassDraw.ButtonShape ContentPanelShape
        {
            get { return this.contentPanelShape; }
            set { this.contentPanelShape = value; this.Invalidate(); }
        }

        [Category("Appearance"), DefaultValue(8)]
        [Description("The corner radius of the content panels.")]
        [Browsable(true)]
        public int ContentPanelCornerRadius
        {
            get { return this.contentPanelCornerRadius; }
            set { this.contentPanelCornerRadius = value; this.Invalidate(); }
        }

        private int? HoveredTabIndex
        {
            get { return this.hoveredTabIndex; }
            set { this.hoveredTabIndex = value; }
        }

        #endregion Public Properties
        #region Constructor

        public alaTabControl()
        {
            // UserPaint with AllPaintingInWmPaint routes all painting through WM_PAINT,
            // OptimizedDoubleBuffer draws offscreen to avoid flicker, and ResizeRedraw repaints
            // the whole control on resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);

            // These defaults match the DefaultValue attributes, so the designer writes out only
            // changed values; glowOpacity stays 0, which leaves the hover glow off.
            this.tabCornerFactor = 5;
            this.tabBackColor = Color.Black;
            this.tabInnerBorderColor = Color.DarkGray;
            this.tabOuterBorderColor = Color.Black;
            this.tabGlowColor = Color.FromArgb(141, 189, 255);
            this.tabShineColor = Color.White;
            this.borderColor = Color.FromArgb(128, 128, 128);
            this.backgroundColor = Color.White;
            this.contentPanelShape = GlassDraw.ButtonShape.Rectangle;
            this.contentPanelCornerRadius = 8;
        }

        static alaTabControl()
        {
            normalBlend = new ColorBlend();
            normalBlend.Colors = new Color[] { Color.FromArgb(250, 250, 250), Color.FromArgb(225, 228, 232), Color.FromArgb(200, 205, 212) };
            // Positions 0, 0.5 and 1 place the three colours at the top, middle and bottom of a
            // tab's vertical gradient.
            normalBlend.Positions = new float[] { 0.0f, 0.5f, 1.0f };

            hoverBlend = new ColorBlend();
            hoverBlend.Colors = new Color[] { Color.FromArgb(255, 252, 240), Color.FromArgb(255, 232, 170), Color.FromArgb(250, 210, 120) };
            hoverBlend.Positions = new float[] { 0.0f, 0.5f, 1.0f };

            selectedBlend = new ColorBlend();
            selectedBlend.Colors = new Color[] { Color.White, Color.FromArgb(245, 248, 252), Color.White };
            selectedBlend.Positions = new float[] { 0.0f, 0.5f, 1.0f };
        }

        #endregion Constructor
        #region Protected Methods

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clearing the index on leave removes the hover look from the last tab the mouse was
            // over.
            this.HoveredTabIndex = null;
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int? index = this.TabHitTest(e.X, e.Y);
            // The control repaints only when the pointer moves onto another tab or off all tabs,
            // not on every move within one tab.
            if (index != this.HoveredTabIndex)
            {
                this.HoveredTabIndex = index;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Paints the content panel (BackgroundColor in ContentPanelShape, with the full border or
        /// only the line under the tabs) and then each tab with the selected, hovered or normal
        /// blend, its borders and caption.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // The area outside the panel and tabs takes the parent's BackColor, or
            // SystemColors.Control when there is no parent, so the corners blend into the
            // container.
            using (SolidBrush brush = new SolidBrush(this.Parent != null ? this.Parent.BackColor : SystemColors.Control))
            {
                g.FillRectangle(brush, this.ClientRectangle);
            }

            Rectangle content = this.DisplayRectangle;
            // The page area grows by 1 px on each side; a display rectangle at (3, 24) sized 194 x
            // 120 becomes (2, 23) sized 196 x 122.
            content.Inflate(1, 1);
            // Anti-aliasing stays on for the tab paths drawn afterwards as well.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GlassDraw.CreateShape(content, this.contentPanelShape, this.contentPanelCornerRadius))
            using (SolidBrush brush = new SolidBrush(this.backgroundColor))
            using (Pen pen = new Pen(this.borderColor))
            {
                g.FillPath(brush, path);
                if (this.showFullBorder)
                {
                    g.DrawPath(pen, path);
                }
                else
                {
                    // Without the full border, only the panel's top edge is stroked, which is the
                    // line that runs under the tabs.
                    g.DrawLine(pen, content.Left, content.Top, content.Right, content.Top);
                }
            }

            for (int i = 0; i < this.TabCount; i++)
            {
                Rectangle tab = this.GetTabRect(i);
                // Tabs with an empty rectangle are skipped, since a gradient brush cannot be built
                // on one.
                if (tab.Width <= 0 || tab.Height <= 0)
                {
                    continue;
                }
                // The selected tab keeps its look even under the mouse, and a null HoveredTabIndex
                // matches no tab, so every other tab gets the normal blend.
                ColorBlend blend = (i == this.SelectedIndex) ? selectedBlend : (i == this.HoveredTabIndex ? hoverBlend : normalBlend);
                using (GraphicsPath path = GlassDraw.CreateShape(tab, GlassDraw.ButtonShape.RoundTop, this.tabCornerFactor))
                {
                    // The constructor needs two end colours, but InterpolationColors then replaces
                    // them with the full three-stop blend.
                    using (LinearGradientBrush brush = new LinearGradientBrush(tab, blend.Colors[0], blend.Colors[blend.Colors.Length - 1], LinearGradientMode.Vertical))
                    {
                        brush.InterpolationColors = blend;
                        g.FillPath(brush, path);
                    }
                    if (this.glowOpacity > 0 && i == this.HoveredTabIndex)
                    {
                        // The glow's alpha is the opacity, capped at 1, times 255 and truncated,
                        // so 0.5 gives 127 and 2 gives 255.
                        using (SolidBrush glow = new SolidBrush(Color.FromArgb((int)(Math.Min(1f, this.glowOpacity) * 255), this.tabGlowColor)))
                        {
                            g.FillPath(glow, path);
                        }
                    }
                    using (Pen pen = new Pen(this.tabOuterBorderColor))
                    {
                        // The outer border is stroked after the fill and glow, so it stays on top
                        // of them.
                        g.DrawPath(pen, path);
                    }
                }
                Rectangle inner = tab;
                // The inner border sits 1 px inside the outer one, with the corner factor one
                // lower but never below 0, so the two outlines run parallel.
                inner.Inflate(-1, -1);
                using (GraphicsPath path = GlassDraw.CreateShape(inner, GlassDraw.ButtonShape.RoundTop, Math.Max(0, this.tabCornerFactor - 1)))
                using (Pen pen = new Pen(this.tabInnerBorderColor))
                {
                    g.DrawPath(pen, path);
                }
                // The caption is centred in the full tab rectangle and cut with an ellipsis when
                // it is too long.
                TextRenderer.DrawText(g, this.TabPages[i].Text, this.Font, tab, this.ForeColor,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The native handler runs first, so the rectangle it returns is the one adjusted
            // below.
            base.WndProc(ref m);

            // For a window-to-display conversion (wParam 0) the native 4 px frame is taken back,
            // so the pages fill the content panel drawn above.
            if (m.Msg == (int)TCM_ADJUSTRECT && m.WParam == IntPtr.Zero && !this.DesignMode)
            {
                // The RECT in lParam holds left, top, right and bottom as Int32 values at offsets
                // 0, 4, 8 and 12. Left moves out by 3, right and bottom grow by 3, and top stays
                // below the tabs. For example, (4, 24, 196, 146) becomes (1, 24, 199, 149), while
                // the designer keeps the native rectangle.
                Marshal.WriteInt32(m.LParam, 0, Marshal.ReadInt32(m.LParam, 0) - 3);
                Marshal.WriteInt32(m.LParam, 8, Marshal.ReadInt32(m.LParam, 8) + 3);
                Marshal.WriteInt32(m.LParam, 12, Marshal.ReadInt32(m.LParam, 12) + 3);
            }
        }

        #endregion Protected Methods
        #region Private Methods

        private int? TabHitTest(int x, int y)
        {
            // Returns the first tab in index order whose rectangle holds the point, or null when
            // none does, as over the page area.
            for (int i = 0; i < this.TabCount; i++)
            {
                if (this.GetTabRect(i).Contains(x, y))
                {
                    return i;
                }
            }
            return null;
        }

        #endregion Private Methods
    }

    #endregion class alaTabControl
}
