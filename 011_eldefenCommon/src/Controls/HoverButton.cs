/*
 * A Windows Forms control that paints itself as a glass button, flips a selected state when
 * clicked, and changes colour on hover, press and selection. Mouse handlers set the hovering and
 * pressed flags and request repaints. OnPaint picks one colour set from those flags, copies it
 * into the single GlassDraw kept in Glass, draws the button one pixel inside the client area, and
 * then draws the caption through DrawText. Shape writes through to Glass at once, while the colour
 * properties take effect only at the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Controls 
{
    public partial class HoverButton : Control
    {
        /// <summary>
        /// Built once in the constructor and reused on every paint; OnPaint overwrites its colour
        /// parameters each time, so colours set on it directly last only until the next repaint.
        /// </summary>
        private GlassDraw Glass;
        private bool mbHovering;
        private bool mbSelected;
        private bool mbHoverAnnimation;
        /// <summary>
        /// Alpha given to the glow while hovered with HoverAnnimation on; Color.FromArgb throws for
        /// values outside 0 to 255.
        /// </summary>
        private int mAnnLenght;
        private Color mForeColor;
        private Color mBackColor;
        private Color mShineColor;
        private Color mGlowColor;
        private Color mOuterBorderColor;
        private Color mInnerBorderColor;
        private Color mSelectedForeColor;
        private Color mSelectedBackColor;
        private Color mSelectedShineColor;
        private Color mSelectedGlowColor;
        private Color mSelectedOuterBorderColor;
        private Color mSelectedInnerBorderColor;
        private System.ComponentModel.IContainer components;
        
        public HoverButton()
        {
            InitializeComponent();
            // The glass starts with mShape's default value; setting Shape passes the new one on.
            Glass = CreateGlassDraw(this);
        }
        /// <summary>
        /// The attribute does not set the colour; it only tells the designer which value counts as
        /// the default for serialization and Reset.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [DefaultValue(typeof(Color), "White")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // The flag changes either way, but a repaint is requested here only when
            // HoverAnnimation is on.
            mbHovering = true;
            if(mbHoverAnnimation)
                Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            mbHovering = false;
            if (mbHoverAnnimation)
                Invalidate();
        }

        private bool mbPressed;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button counts as a press; other buttons clear the flag.
            mbPressed = e.Button == MouseButtons.Left;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any button clears the press, whichever button set it.
            mbPressed = false;
            Invalidate();
        }

        /// <summary>
        /// Back colours used while the mouse is over the button and while it is pressed; empty
        /// keeps BackColor.
        /// </summary>
        public Color ButtonColorMouseOver { get; set; }

        public Color ButtonColorMouseDown { get; set; }

        /// <summary>
        /// Where the button sits in a row of joined buttons, and the bevel of its left and right
        /// ends.
        /// </summary>
        public eConnectionPointType Position { get; set; }

        public int BevelLeft { get; set; }

        public int BevelRight { get; set; }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Each click flips the state, so a second click deselects the button.
            SetSelected(!mbSelected, true);
        }

        private void SetSelected(bool bSelected, bool bInvalidate)
        {
            mbSelected = bSelected;
            
            if(bInvalidate)
                Invalidate();
        
        }


        public bool Selected
        {
            get { return mbSelected; }
            set { SetSelected(value, true); }
        }

        private GlassDraw.ButtonShape mShape;
        public GlassDraw.ButtonShape Shape
        {
            get { return mShape; }
            // Stored in both places so the next DrawButton uses the new shape; no repaint is
            // requested here.
            set { mShape = value; Glass.Parameters.Shape = value; }
        }

        /// <summary>
        /// This and the colour properties below only store the value; the change shows at the next
        /// paint.
        /// </summary>
        public Color ShineColor
        {
            get { return mShineColor; }
            set { mShineColor = value; }
        }

        public Color GlowColor
        {
            get { return mGlowColor; }
            set { mGlowColor = value; }
        }

        public Color OuterBorderColor
        {
            get { return mOuterBorderColor; }
            set { mOuterBorderColor = value; }
        }

        public Color InnerBorderColor
        {
            get { return mInnerBorderColor; }
            set { mInnerBorderColor = value; }
        }




        public Color SelectedBackColor
        {
            get { return mSelectedBackColor; }
            set { mSelectedBackColor = value; }
        }

        public Color SelectedForeColor
        {
            get { return mSelectedForeColor; }
            set { mSelectedForeColor = value; }
        }


        public Color SelectedShineColor
        {
            get { return mSelectedShineColor; }
            set { mSelectedShineColor = value; }
        }

        public Color SelectedGlowColor
        {
            get { return mSelectedGlowColor; }
            set { mSelectedGlowColor = value; }
        }

        public Color SelectedOuterBorderColor
        {
            get { return mSelectedOuterBorderColor; }
            set { mSelectedOuterBorderColor = value; }
        }

        public Color SelectedInnerBorderColor
        {
            get { return mSelectedInnerBorderColor; }
            set { mSelectedInnerBorderColor = value; }
        }

        // --- ANNIMATION

        public bool HoverAnnimation
        {
            get { return mbHoverAnnimation; }
            set { mbHoverAnnimation = value; }
        
        }

        public int AnnimationLength
        {
            get { return mAnnLenght; }
            set { mAnnLenght = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;

            Color backColorUsed;
            Color foreColorUsed;
            Color shineColorUsed;
            Color glowColorUsed;
            Color outerBorderColorUsed;
            Color innerBorderColorUsed;

            // A selected button takes every colour from the Selected fields, so hover, press and
            // the glow animation have no effect on it.
            if (mbSelected)
            {
                // ---select colors
                backColorUsed = mSelectedBackColor;
                foreColorUsed = mSelectedForeColor;
                shineColorUsed = mSelectedShineColor;
                glowColorUsed = mSelectedGlowColor;
                outerBorderColorUsed = mSelectedOuterBorderColor;
                innerBorderColorUsed = mSelectedInnerBorderColor;
            }
            else
            {
                // --- select colors
                // mBackColor and mForeColor are never assigned; the colours are held by BackColor
                // and ForeColor. While hovered or pressed the mouse colours take over when set.
                backColorUsed = BackColor;
                // A press wins over a hover: with both flags true and both mouse colours set,
                // ButtonColorMouseDown is used, and an empty colour falls back to the next choice.
                if (mbPressed && !ButtonColorMouseDown.IsEmpty)
                    backColorUsed = ButtonColorMouseDown;
                else if (mbHovering && !ButtonColorMouseOver.IsEmpty)
                    backColorUsed = ButtonColorMouseOver;
                foreColorUsed = ForeColor;
                shineColorUsed = mShineColor;

                // ---  set glowcolor (alpha) according to current hover position
                if (mbHoverAnnimation)
                {
                    int currentAnn;
                    if (mbHovering)
                        currentAnn = mAnnLenght;
                    else
                        currentAnn = 0;

                    // With AnnimationLength 128 and a glow of (0, 255, 0), hovering gives ARGB
                    // (128, 0, 255, 0); leaving gives alpha 0, a fully transparent glow.
                    glowColorUsed = Color.FromArgb(currentAnn, mGlowColor.R, mGlowColor.G, mGlowColor.B);
                }
                else
                {
                    glowColorUsed = mGlowColor;
                }

                outerBorderColorUsed = mOuterBorderColor;
                innerBorderColorUsed = mInnerBorderColor;
            }


            // --- DRAW
            Rectangle rect = this.ClientRectangle;
            // Shrinks one pixel on every side: a 100 by 30 client area becomes 98 by 28 starting
            // at (1, 1).
            rect.Inflate(-1, -1);

            Glass.Parameters.BackgroundColor = backColorUsed;
            Glass.Parameters.ShineColor = shineColorUsed;
            Glass.Parameters.OuterOutlineColor = outerBorderColorUsed;
            Glass.Parameters.InnerOutlineColor = innerBorderColorUsed;
            Glass.Parameters.GlowColor = glowColorUsed;
                        
            // Set on every paint, so the glow is always drawn and the alpha above controls how
            // much of it shows.
            Glass.ShowGlow = true;

            // The button is drawn first so the text drawn after it lies on top.
            Glass.DrawButton(g, rect);
            
            // --------- Text

            DrawText(g);
            

        }


        /// <summary>
        /// Virtual so a subclass can draw the caption differently; the text colour follows the
        /// selected state, not hover or press.
        /// </summary>
        protected virtual void DrawText(Graphics g)
        {
            
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);

            StringFormat strFormat = new StringFormat(StringFormat.GenericTypographic);

            // Right-to-left puts the text against the far edge and reverses its reading direction.
            if (base.RightToLeft == RightToLeft.Yes)
            {
                strFormat.Alignment = StringAlignment.Far;
                strFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            else
            {
                strFormat.Alignment = StringAlignment.Near;
            }

            // Vertical
            strFormat.LineAlignment = StringAlignment.Far;

            // An ampersand in Text underlines the next character instead of being drawn.
            strFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

            // Centres one line of text: with a 28-pixel inner height at Y 1 and a font height of
            // 15, TextUp is 1 + 13 / 2 − 1 = 6.
            int TextUp = rect.Y + (rect.Height - Font.Height) / 2 - 1;

            SolidBrush brush = mbSelected ? new SolidBrush(mSelectedForeColor) : new SolidBrush(ForeColor);

            // The box starts 3 pixels in and is exactly one line tall; an inner width of 98 gives
            // a text width of 91.
            Rectangle rectText = new Rectangle(3, TextUp , rect.Width - 7, Font.Height);
            g.DrawString(Text, base.Font, brush , rectText, strFormat);
            strFormat.Dispose();
        }

        /// <summary>
        /// Copies mShape as it is at construction time; later shapes arrive through the Shape
        /// setter.
        /// </summary>
        private static GlassDraw CreateGlassDraw(HoverButton a_HoverButton)
        {
            GlassDraw glass = new GlassDraw();

            glass.Parameters = new ButtonParameters();
            glass.Parameters.Shape = a_HoverButton.mShape;
           
            return glass;
        }
        
        
        /// <summary>
        /// Disposes the designer's component container only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
                components.Dispose();

        }
    }
}
