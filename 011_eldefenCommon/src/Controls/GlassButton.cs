/*
 * A Windows Forms button that paints itself. OnPaint fills the background, hands the face to
 * GlassDraw.DrawButtonBackground, and then lets GlassPhysics draw its bands before the image, text
 * and focus rectangle go on top. The mouse handlers keep two flags, hovering and left button held,
 * and invalidate after each change so the next paint shows the new state. Most colour, shape and
 * text setters store a field and invalidate. Many properties are extra names that forward to one
 * stored value. OnClick drops clicks that come too soon after the last accepted one, and the key
 * handlers can swallow Space.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Button painted with the glass background of GlassDraw. Hover, press, focus and enabled
    /// state pick the look; Image (or HotImage while hovered) and the text are drawn over it.
    /// </summary>
    public class GlassButton : Button
    {
        /// <summary>
        /// Presets for the Colour property; each one maps to a fixed opaque glass colour in its
        /// setter.
        /// </summary>
        public enum ColourScheme
        {
            Grey,
            Orange,
            Green
        }

        /// <summary>
        /// A mirror of Enabled, exposed through State; it holds no state of its own.
        /// </summary>
        public enum ButtonState
        {
            Enabled,
            Disabled
        }

        /// <summary>
        /// Colour and on/off of the flash drawn while the mouse button is held down.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class ClickEffect
        {
            /// <summary>
            /// Drawn in the glow slot while the button is pressed, but only when Enabled is true;
            /// otherwise GlowColor is used.
            /// </summary>
            public Color Color { get; set; }
            public bool Enabled { get; set; }
        }

        /// <summary>
        /// This default face colour is partly transparent, because FromArgb takes alpha first;
        /// setting Colour replaces it with an opaque preset.
        /// </summary>
        private Color m_oGlassColor = Color.FromArgb(100, 100, 100, 255);
        private Color m_oShineColor = Color.FromArgb(180, 245, 252, 255);
        private Color m_oGlowColor = Color.FromArgb(50, 255, 255, 255);
        private Color m_oOuterBorderColor = Color.FromArgb(220, 100, 100, 100);
        private Color m_oInnerBorderColor = Color.FromArgb(200, 255, 255, 255);
        private Color m_oImageColor;
        /// <summary>
        /// Color.Empty means no outline colour was chosen, and DrawText then derives a faint shadow
        /// from the text colour.
        /// </summary>
        private Color m_oTextBorderColor = Color.Empty;
        private GlassDraw.ButtonShape m_eShape = GlassDraw.ButtonShape.RoundRectangle;
        private int m_nCornerFactor = 8;
        private ColourScheme m_eColour = ColourScheme.Grey;
        private string m_strDisplayText;
        private Image m_oHotImage;
        private bool m_bHovering;
        /// <summary>
        /// Only the left button sets or clears this flag. A press looks pressed only while the
        /// pointer is also over the button, so dragging off shows the normal face until the pointer
        /// returns.
        /// </summary>
        private bool m_bMouseDown;
        private bool m_bHoverEnabled = true;
        private bool m_bFocusCuesEnabled = true;
        private bool m_bTextShadow;
        private StringAlignment m_eTextAlignment = StringAlignment.Center;
        /// <summary>
        /// A value of 0 (the default) or any negative value turns the rapid-click filter off.
        /// </summary>
        private long m_nRapidClickInterval;
        /// <summary>
        /// The time of the last accepted click. MinValue makes the first gap thousands of years
        /// long, so the first click passes unless the interval is larger than that.
        /// </summary>
        private DateTime m_dtLastClick = DateTime.MinValue;
        private readonly ClickEffect m_oMouseClickEffect = new ClickEffect();
        /// <summary>
        /// Owned by the button for its whole life; OnPaint asks it to draw its bands over the glass
        /// face on each paint.
        /// </summary>
        private readonly GlassPhysics m_oPhysics = new GlassPhysics();

        public GlassButton()
        {
            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, with no
            // separate background erase. OptimizedDoubleBuffer keeps the frequent invalidates from
            // flickering. SupportsTransparentBackColor allows a BackColor with alpha below 255,
            // which OnPaint replaces with the parent's colour.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Glass colours

        /// <summary>
        /// The colour of the glass face. Base, BaseColor, FaceColor, ColorFill2, BackColor2 and
        /// BackColorTop are the names the forms use for it.
        /// </summary>
        public Color GlassColor
        {
            get { return m_oGlassColor; }
            // Every alias below writes through this setter, so each of them repaints too.
            set { m_oGlassColor = value; this.Invalidate(); }
        }

        public Color Base { get { return GlassColor; } set { GlassColor = value; } }
        public Color BaseColor { get { return GlassColor; } set { GlassColor = value; } }
        public Color FaceColor { get { return GlassColor; } set { GlassColor = value; } }
        public Color ColorFill2 { get { return GlassColor; } set { GlassColor = value; } }
        public Color BackColor2 { get { return GlassColor; } set { GlassColor = value; } }
        public Color BackColorTop { get { return GlassColor; } set { GlassColor = value; } }

        /// <summary>
        /// Picks the glass colour from a fixed scheme.
        /// </summary>
        public ColourScheme Colour
        {
            get { return m_eColour; }
            set
            {
                // The scheme is recorded first and GlassColor is then overwritten, so a colour set
                // earlier through GlassColor or an alias is lost. Setting GlassColor afterwards
                // leaves Colour reporting the old scheme.
                m_eColour = value;
                switch (value)
                {
                    case ColourScheme.Orange:
                        GlassColor = Color.FromArgb(255, 245, 150, 40);
                        break;
                    case ColourScheme.Green:
                        GlassColor = Color.FromArgb(255, 90, 170, 60);
                        break;
                    // Grey, and any value outside the enum, falls back to a mid grey.
                    default:
                        GlassColor = Color.FromArgb(255, 150, 150, 150);
                        break;
                }
            }
        }

        public Color ShineColor
        {
            get { return m_oShineColor; }
            set { m_oShineColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// The glow handed to GlassDraw, except while the button is pressed with MouseClickEffect
        /// enabled; then the click effect colour is drawn instead.
        /// </summary>
        public Color GlowColor
        {
            get { return m_oGlowColor; }
            set { m_oGlowColor = value; this.Invalidate(); }
        }

        public Color OuterBorderColor
        {
            get { return m_oOuterBorderColor; }
            set { m_oOuterBorderColor = value; this.Invalidate(); }
        }

        public Color InnerBorderColor
        {
            get { return m_oInnerBorderColor; }
            set { m_oInnerBorderColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// The text colour; TextColor and ForeColorTop are other names for ForeColor.
        /// </summary>
        public Color TextColor { get { return this.ForeColor; } set { this.ForeColor = value; } }
        public Color ForeColorTop { get { return this.ForeColor; } set { this.ForeColor = value; } }

        /// <summary>
        /// Colour of the outline drawn around the text when TextShadow is on.
        /// </summary>
        public Color TextBorderColor
        {
            get { return m_oTextBorderColor; }
            set { m_oTextBorderColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Tints a monochrome image; PictureColor is the other name for it.
        /// </summary>
        public Color ImageColor
        {
            get { return m_oImageColor; }
            set { m_oImageColor = value; this.Invalidate(); }
        }

        public Color PictureColor { get { return ImageColor; } set { ImageColor = value; } }

        #endregion

        #region Shape, text and images

        public GlassDraw.ButtonShape Shape
        {
            get { return m_eShape; }
            set { m_eShape = value; this.Invalidate(); }
        }

        public int CornerFactor
        {
            get { return m_nCornerFactor; }
            set { m_nCornerFactor = value; this.Invalidate(); }
        }

        public GlassButtonStyle Style { get; set; }

        /// <summary>
        /// Text drawn on the face in place of Text when set.
        /// </summary>
        public string DisplayText
        {
            get { return m_strDisplayText; }
            set { m_strDisplayText = value; this.Invalidate(); }
        }

        public string ButtonText { get { return this.Text; } set { this.Text = value; } }

        /// <summary>
        /// Sets only the horizontal alignment; DrawText always centres the text vertically.
        /// </summary>
        public StringAlignment TextAlignment
        {
            get { return m_eTextAlignment; }
            set { m_eTextAlignment = value; this.Invalidate(); }
        }

        /// <summary>
        /// When on, DrawText first draws the text one pixel right and down, in TextBorderColor or
        /// in a faint copy of the text colour.
        /// </summary>
        public bool TextShadow
        {
            get { return m_bTextShadow; }
            set { m_bTextShadow = value; this.Invalidate(); }
        }

        public int FontSizeAutoRescale { get; set; }

        /// <summary>
        /// Picture and OverlayImage are both names for the base Image, so setting either one
        /// replaces what the other returns.
        /// </summary>
        public Image Picture { get { return this.Image; } set { this.Image = value; } }
        public Image OverlayImage { get { return this.Image; } set { this.Image = value; } }

        /// <summary>
        /// Drawn in place of Image while the mouse is over the button.
        /// </summary>
        public Image HotImage
        {
            get { return m_oHotImage; }
            set { m_oHotImage = value; this.Invalidate(); }
        }

        public object Function { get; set; }

        #endregion

        #region Behaviour

        /// <summary>
        /// Computed from Enabled on each read; any value other than Enabled disables the button.
        /// </summary>
        public ButtonState State
        {
            get { return this.Enabled ? ButtonState.Enabled : ButtonState.Disabled; }
            set { this.Enabled = value == ButtonState.Enabled; }
        }

        public bool HoverEnabled
        {
            get { return m_bHoverEnabled; }
            // Turns off only the hover look and the hot image in DrawImage. Hovering is still
            // tracked, and the pressed look still depends on it.
            set { m_bHoverEnabled = value; this.Invalidate(); }
        }

        public bool FocusCuesEnabled
        {
            get { return m_bFocusCuesEnabled; }
            // Even when true, the focus rectangle appears only while the button has focus and
            // ShowFocusCues is true.
            set { m_bFocusCuesEnabled = value; this.Invalidate(); }
        }

        /// <summary>
        /// When true the Space key does not click the button.
        /// </summary>
        public bool IgnoreSpaceKey { get; set; }

        /// <summary>
        /// Clicks that follow the last accepted click within this many milliseconds are dropped.
        /// </summary>
        public long RapidClickInterval
        {
            get { return m_nRapidClickInterval; }
            set { m_nRapidClickInterval = value; }
        }

        public bool FreezeBackground { get; set; }

        public bool ResizeForm { get; set; }

        public Size MinSize { get { return this.MinimumSize; } set { this.MinimumSize = value; } }

        public Point ButtonPosition { get; set; }

        public Size ButtonSize { get; set; }

        public ClickEffect MouseClickEffect { get { return m_oMouseClickEffect; } }

        public GlassPhysics Physics { get { return m_oPhysics; } }

        /// <summary>
        /// A click within the interval returns before base.OnClick, so Click is not raised and the
        /// timestamp does not move. With 500, clicks at 0, 300 and 600 ms raise Click at 0 and 600
        /// only, because 300 and 600 are both measured from 0.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            DateTime now = DateTime.Now;
            if (m_nRapidClickInterval > 0 && (now - m_dtLastClick).TotalMilliseconds < m_nRapidClickInterval)
                return;
            m_dtLastClick = now;

            base.OnClick(e);
        }

        /// <summary>
        /// The base Button acts on Space at both key down and key up, so both handlers block it to
        /// stop Space from clicking.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            if (this.IgnoreSpaceKey && kevent.KeyCode == Keys.Space)
                return;
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (this.IgnoreSpaceKey && kevent.KeyCode == Keys.Space)
                return;
            base.OnKeyUp(kevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bHovering = true;
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bHovering = false;
            base.OnMouseLeave(e);
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button changes the pressed flag; other buttons still cause a repaint
            // but the look does not change.
            if (mevent.Button == MouseButtons.Left)
                m_bMouseDown = true;
            base.OnMouseDown(mevent);
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left)
                m_bMouseDown = false;
            base.OnMouseUp(mevent);
            this.Invalidate();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // Width - 1 and Height - 1 keep the right and bottom outline pixels inside the
            // control, since an outline drawn at width w covers w + 1 pixels.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

            // Transparent or parent-coloured corners outside the rounded face.
            Color parentBack = this.Parent != null ? this.Parent.BackColor : SystemColors.Control;
            // An opaque BackColor fills the area. Any alpha below 255 is replaced by the parent's
            // BackColor, or by the system control colour when there is no parent.
            using (SolidBrush brush = new SolidBrush(this.BackColor.A == 255 ? this.BackColor : parentBack))
                g.FillRectangle(brush, this.ClientRectangle);

            // Faces of 4 pixels or less in either direction are left as plain background. For
            // example, a button 5 pixels high gives rect.Height 4 and draws no face, text or focus
            // cue.
            if (rect.Width <= 4 || rect.Height <= 4)
                return;

            bool hovered = m_bHoverEnabled && m_bHovering;
            // Pressed needs the pointer over the button as well as the left button down;
            // HoverEnabled does not affect it.
            bool pressed = m_bMouseDown && m_bHovering;

            // While the button is pressed with the click effect enabled, the effect's colour goes
            // into the glow argument in place of GlowColor.
            GlassDraw.DrawButtonBackground(g, rect, m_eShape, m_nCornerFactor, m_oGlassColor, m_oInnerBorderColor,
                                           m_oOuterBorderColor, pressed && m_oMouseClickEffect.Enabled ? m_oMouseClickEffect.Color : m_oGlowColor,
                                           m_oShineColor, pressed, hovered, false, this.Enabled, 0.0f);

            // Drawn after the face and before the image and text, so the bands lie over the glass
            // but under the content.
            m_oPhysics.DrawBands(g, rect);
            DrawImage(g, hovered);
            DrawText(g);

            if (m_bFocusCuesEnabled && this.Focused && this.ShowFocusCues)
            {
                Rectangle focus = rect;
                // The focus rectangle is inset 3 pixels from the face outline, so the dotted line
                // sits inside the border.
                focus.Inflate(-3, -3);
                ControlPaint.DrawFocusRectangle(g, focus);
            }
        }

        private void DrawImage(Graphics g, bool hovered)
        {
            // The hot image replaces Image only when hover is enabled and the pointer is over the
            // button.
            Image image = hovered && m_oHotImage != null ? m_oHotImage : this.Image;
            if (image == null)
                return;

            // Images sit at the left edge, centred vertically, unless there is no text.
            int x = string.IsNullOrEmpty(this.FaceText) ? (this.Width - image.Width) / 2 : 4;
            // Integer division rounds toward zero; an image taller than the button gets a negative
            // y and overhangs the top and bottom.
            int y = (this.Height - image.Height) / 2;
            g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height));
        }

        private string FaceText
        {
            // DisplayText wins whenever it is non-empty; setting it to null or empty shows Text
            // again.
            get { return !string.IsNullOrEmpty(m_strDisplayText) ? m_strDisplayText : this.Text; }
        }

        /// <summary>
        /// Uses the full client rectangle rather than the inset face rectangle, narrowed on the
        /// left by the image. Being virtual, a derived button can replace only the text drawing.
        /// </summary>
        protected virtual void DrawText(Graphics g)
        {
            string text = this.FaceText;
            if (string.IsNullOrEmpty(text))
                return;

            Rectangle rect = this.ClientRectangle;
            // The offset uses the hot image whenever the pointer is over the button, regardless of
            // HoverEnabled.
            Image image = m_bHovering && m_oHotImage != null ? m_oHotImage : this.Image;
            if (image != null)
            {
                // For example, a 16-pixel image on a 100-pixel button moves the text area to x =
                // 20 with width 80, and TextAlignment then applies within that area.
                rect.X += image.Width + 4;
                rect.Width -= image.Width + 4;
            }

            using (StringFormat format = new StringFormat())
            {
                format.Alignment = m_eTextAlignment;
                format.LineAlignment = StringAlignment.Center;
                // The & mnemonic underline shows only when Windows reports keyboard cues; with
                // Hide, the & itself is not drawn either.
                format.HotkeyPrefix = this.ShowKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;

                // A disabled button uses the system grey text colour whatever ForeColor is.
                Color foreColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;

                if (m_bTextShadow)
                {
                    // Without TextBorderColor, the shadow is the text colour at alpha 60 out of
                    // 255. It is drawn first, so the main text covers all of it except a one-pixel
                    // edge.
                    Color shadow = m_oTextBorderColor.IsEmpty ? Color.FromArgb(60, foreColor) : m_oTextBorderColor;
                    using (SolidBrush brush = new SolidBrush(shadow))
                    {
                        Rectangle shadowRect = rect;
                        shadowRect.Offset(1, 1);
                        g.DrawString(text, this.Font, brush, shadowRect, format);
                    }
                }

                using (SolidBrush brush = new SolidBrush(foreColor))
                    g.DrawString(text, this.Font, brush, rect, format);
            }
        }

        #endregion
    }
}
