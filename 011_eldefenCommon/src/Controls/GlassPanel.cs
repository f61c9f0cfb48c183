/*
 * A WinForms panel painted either as a glass face or, once FillColor is set, as a gradient shape
 * with cut corners, with GlassPhysics bands and centred text drawn over either. OnPaint works out
 * one rectangle from the panel size and GlassPadding. It hands that rectangle to the fill or to
 * GlassDraw.DrawButtonBackground, then to Physics.DrawBands. Colour and CornerShape act only by
 * writing BackColor and Shape, which the glass branch reads, and then repainting.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace eldefen.Common.Controls
{
    public partial class GlassPanel : Panel
    {
        private Color backColor;
        private Color foreColor;
        private GlassDraw Glass;
        private bool mbTextShadow;
        private System.ComponentModel.IContainer components;

        public enum ColourScheme
        {
            Grey
        }

        public enum GlassPanelShape
        {
            Rounded
        }

        /// <summary>
        /// One GlassPhysics per panel, created with it and never replaced; Physics returns this
        /// same object.
        /// </summary>
        private readonly GlassPhysics m_oPhysics = new GlassPhysics();
        private ColourScheme m_eColour;
        private GlassPanelShape m_eCornerShape;

        public GlassPanel()
        {
            // The corner size of the glass face, as GlassDraw's own default: a rounded face
            // cannot be drawn with corners of no size.
            CornerFactor = 8;
        }

        /// <summary>
        /// Picks the glass colour from a fixed scheme.
        /// </summary>
        public ColourScheme Colour
        {
            get { return m_eColour; }
            // Whatever scheme is given, BackColor becomes opaque grey (150,150,150), and
            // Invalidate shows it on the next paint.
            set
            {
                m_eColour = value;
                this.BackColor = Color.FromArgb(255, 150, 150, 150);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Rounded gives the glass face rounded corners.
        /// </summary>
        public GlassPanelShape CornerShape
        {
            get { return m_eCornerShape; }
            // Any value sets Shape to RoundRectangle, which only the glass branch of OnPaint uses,
            // together with CornerFactor.
            set
            {
                m_eCornerShape = value;
                this.Shape = GlassDraw.ButtonShape.RoundRectangle;
                this.Invalidate();
            }
        }

        public GlassPhysics Physics
        {
            get { return m_oPhysics; }
        }

        /// <summary>
        /// A set FillColor paints the panel with a gradient from FillColor to FillGradientColor at
        /// FillGradientAngle degrees, in a shape whose corners are cut by Rounding (Left top-left,
        /// Top top-right, Right bottom-right, Bottom bottom-left), instead of the glass face.
        /// ColorA, ColorB and Gradient are the other names of the three.
        /// </summary>
        public Color FillColor { get; set; }

        public Color FillGradientColor { get; set; }

        public float FillGradientAngle { get; set; }

        public Padding Rounding { get; set; }

        public Color ColorA { get { return this.FillColor; } set { this.FillColor = value; } }

        public Color ColorB { get { return this.FillGradientColor; } set { this.FillGradientColor = value; } }

        public float Gradient { get { return this.FillGradientAngle; } set { this.FillGradientAngle = value; } }

        /// <summary>
        /// Space kept between the panel's edge and the controls docked in it.
        /// </summary>
        public Padding CellPadding { get { return this.Padding; } set { this.Padding = value; } }

        public void AddControl(Control control)
        {
            this.Controls.Add(control);
        }

        /// <summary>
        /// Hosts another panel (a docked bar) inside this one.
        /// </summary>
        public void AddOtherPanel(Control panel)
        {
            this.Controls.Add(panel);
        }

        /// <summary>
        /// DefaultValue only guides the designer's serialization; it does not set the value, so
        /// this property starts as Color.Empty.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public virtual Color BackColor
        {
            get;
            set;
        }

        [DefaultValue(typeof(Color), "White")]
        public virtual Color ForeColor
        {
            get;
            set;
        }

        public bool HoverEnabled
        {
            get;
            set;
        }

        public bool PressedEnabled
        {
            get;
            set;
        }

        public bool DisabledBackColorEnabled
        {
            get;
            set;
        }

        public Color ShineColor
        {
            get;
            set;
        }

        public Color GlowColor
        {
            get;
            set;
        }

        public Color OuterBorderColor
        {
            get;
            set;
        }

        public Color InnerBorderColor
        {
            get;
            set;
        }

        public GlassDraw.ButtonShape Shape
        {
            get;
            set;
        }

        public bool TextShadow
        {
            get;
            set;
        }

        public int CornerFactor
        {
            get;
            set;
        }

        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public Padding GlassPadding
        {
            get;
            set;
        }

        /// <summary>
        /// Paints the glass face inside GlassPadding, in Shape, then the text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // Example: for a 100×40 panel with GlassPadding 2 on every side, rect is (2, 2, 95,
            // 35), so rect.Right is 97, the last column inside the padding. The -1 matters because
            // Right is X+Width.
            Rectangle rect = new Rectangle(this.GlassPadding.Left, this.GlassPadding.Top,
                                           this.Width - this.GlassPadding.Horizontal - 1, this.Height - this.GlassPadding.Vertical - 1);
            // The gradient fill takes priority whenever FillColor is set. The size check keeps
            // LinearGradientBrush from being built on an empty or negative rectangle, which it
            // rejects with an exception.
            if (!this.FillColor.IsEmpty && rect.Width > 0 && rect.Height > 0)
            {
                Padding r = this.Rounding;
                // With FillGradientColor unset, the brush runs from FillColor to FillColor, giving
                // a solid fill.
                using (GraphicsPath path = new GraphicsPath())
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, this.FillColor,
                           this.FillGradientColor.IsEmpty ? this.FillColor : this.FillGradientColor, this.FillGradientAngle))
                {
                    // Each AddLine is one diagonal corner cut, and GraphicsPath joins each cut to
                    // the next with a straight edge. With Rounding all 0, every cut collapses to
                    // its corner point and the plain rectangle is filled. With Rounding.Left 5,
                    // the top-left cut runs from (Left, Top+5) to (Left+5, Top).
                    path.AddLine(rect.Left, rect.Top + r.Left, rect.Left + r.Left, rect.Top);
                    path.AddLine(rect.Right - r.Top, rect.Top, rect.Right, rect.Top + r.Top);
                    path.AddLine(rect.Right, rect.Bottom - r.Right, rect.Right - r.Right, rect.Bottom);
                    path.AddLine(rect.Left + r.Bottom, rect.Bottom, rect.Left, rect.Bottom - r.Bottom);
                    // CloseFigure adds the left edge, from the bottom-left cut back to the
                    // starting point.
                    path.CloseFigure();
                    pe.Graphics.FillPath(brush, path);
                }
            }
            else if (rect.Width > 4 && rect.Height > 4)
            {
                // Glass is drawn only when both sides exceed 4 pixels. The last bool is false only
                // when the panel is disabled and DisabledBackColorEnabled is set.
                GlassDraw.DrawButtonBackground(pe.Graphics, rect, this.Shape, this.CornerFactor, this.BackColor,
                                               this.InnerBorderColor, this.OuterBorderColor, this.GlowColor, this.ShineColor,
                                               false, false, false, this.Enabled || !this.DisabledBackColorEnabled, 0.0f);
            }

            // Bands and text are drawn after either background, even when rect fits neither
            // branch.
            this.Physics.DrawBands(pe.Graphics, rect);
            this.DrawText(pe.Graphics);
        }

        protected virtual void DrawText(Graphics g)
        {
            if(string.IsNullOrWhiteSpace(this.Text))
                return;

            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            // Text is laid out in the whole client area, not in the GlassPadding rectangle.
            Rectangle rect = this.ClientRectangle;
            // The shadow goes first, one pixel right and down in black at alpha 60, so the
            // ForeColor text covers all of it but the offset edge.
            if (this.TextShadow)
            {
                Rectangle shadow = rect;
                shadow.Offset(1, 1);
                TextRenderer.DrawText(g, this.Text, this.Font, shadow, Color.FromArgb(60, 0, 0, 0), flags);
            }
            TextRenderer.DrawText(g, this.Text, this.Font, rect, this.ForeColor, flags);
        }

        private static GlassDraw CreateGlassDraw(GlassPanel a_GlassPanel)
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
