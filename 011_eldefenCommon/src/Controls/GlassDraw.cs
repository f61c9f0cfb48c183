/*
 * Paints a glass-style button background (outer and inner border, top shine, vertical gradient
 * fill and an optional glow), either straight onto a Graphics through the static
 * DrawButtonBackground or from bitmaps cached per state. The control-bound constructor hooks the
 * control's mouse events and prerenders a frame list: normal, disabled and pressed, then either
 * one hover frame or ten animation frames of rising glow opacity. The Padding, CornerFactor,
 * AnnimationLength, Supports*, Shape and colour setters, except ForeColor, destroy and rebuild
 * that list whenever their value changes, so the bitmaps follow the current look and control size.
 * Mouse handlers set hover and press flags and then either invalidate the control or start a 10 ms
 * timer that steps m_nCurrentFrame between 0 and 10. On each paint, DrawButtonBackgroundFromBuffer
 * picks the bitmap from those flags. The parameterless constructor skips all of this, and
 * DrawButton then paints directly from Parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eldefen.Common.Controls
{
	public class GlassDraw : IDisposable
	{
        #region Constants

	    /// <summary>
	    /// Number of prerendered glow frames: frame i (1 to 10) is drawn at glow opacity i/10, and
	    /// the timer counts m_nCurrentFrame between 0 and this value.
	    /// </summary>
	    private const int m_nFrameCount = 10;
	    /// <summary>
	    /// Fixed indexes into m_Frames, in the order CreateFrames adds bitmaps. FRAME_ANIMATED is
	    /// the single hover frame, or the first of the ten glow frames at indexes 3 to 12.
	    /// </summary>
	    private const int FRAME_NORMAL = 0;
        private const int FRAME_DISABLED = 1;
        private const int FRAME_PRESSED = 2;
        private const int FRAME_ANIMATED = 3;

	    #endregion Constants

        #region Fields

        /// <summary>
        /// Set at the end of Dispose; once true, CreateFrames and DrawButtonBackgroundFromBuffer
        /// return at once.
        /// </summary>
        private bool m_bDisposed;
        private System.Drawing.Color m_oBackColor;
        private System.Drawing.Color m_oForeColor;
        private System.Drawing.Color m_oShineColor;
        private System.Drawing.Color m_oOuterBorderColor;
        private System.Drawing.Color m_oInnerBorderColor;
        private System.Drawing.Color m_oGlowColor;
        private System.Windows.Forms.Control m_oControl;
        /// <summary>
        /// Drives the fade. Only the control-bound constructor creates it, with a 10 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Interaction state written by the event handlers. Pressed combines m_bKeyDown and
        /// m_bMouseDown, and DrawButtonBackgroundFromBuffer reads m_bHovering and Pressed to pick a
        /// frame.
        /// </summary>
        private bool m_bHovering;
        private bool m_bMouseDown;
        private bool m_bFocused;
        private bool m_bFocusedByKey;
        private bool m_bKeyDown;
        private GlassDraw.ButtonShape m_eButtonShape;
        /// <summary>
        /// Diameter of the top shine's corner arcs in DrawButtonBackground; the border and fill
        /// paths come from CreateShape's fixed value of 8 instead.
        /// </summary>
        private int m_nCornerFactor;
        /// <summary>
        /// Inset of the cached bitmaps inside the control: it shrinks each bitmap and offsets where
        /// it is drawn.
        /// </summary>
        private System.Windows.Forms.Padding m_padding;
        private bool m_bSupportsAnnimation;
        private bool m_bSupportsPressed;
        private bool m_bSupportsDisabled;
        private int m_nAnimationLength;
        /// <summary>
        /// 0 means no glow; 1 to 10 select the glow frame at index FRAME_ANIMATED + m_nCurrentFrame
        /// - 1.
        /// </summary>
        private int m_nCurrentFrame;
        /// <summary>
        /// +1 while fading in and -1 while fading out; timer_Tick reads it on each step.
        /// </summary>
        private int m_nDirection;
        /// <summary>
        /// Bitmaps owned here and disposed by DestroyFrames; the list stays empty when BackColor is
        /// Transparent.
        /// </summary>
        private List<Image> m_Frames;

        #endregion Fields

        #region ButtonShape enumerator

        /// <summary>
        /// Explicit values start at 1, so default(ButtonShape) is 0 and names no member; the
        /// unnumbered members continue from 5 (StraightEdges) to 19 (RoundRectTop). Only Rectangle,
        /// RoundRectangle, RoundBottom and RoundTop produce a figure in CreateShape.
        /// </summary>
        public enum ButtonShape
        {
            Rectangle = 1,
            RoundRectangle = 2,
            RoundBottom = 3,
            RoundTop = 4,
            // Frame shapes of HeaderPanel and MsgHeaderPanel (see ButtonDrawing).
            StraightEdges,
            Round,
            Trapezoid,
            StartArrow,
            EndArrow,
            Elliptic,
            ExclamationPoint,
            Star,
            SawTooth,
            InwardCurve,
            OutwardCurve,
            Ticket,
            Square,
            RoundRect,
            RoundRectTop
        } 

        #endregion ButtonShape enumerator

        #region Constructors

        /// <summary>
        /// A null control throws ArgumentNullException, with "Control" as the parameter name.
        /// Frames are rendered at the control's size and Padding as they are when this runs.
        /// </summary>
        public GlassDraw(System.Windows.Forms.Control ctl)
        {
            if (ctl == null)
                throw new ArgumentNullException("Control");

            m_bDisposed = false;

            //Set default properties

            m_oBackColor = System.Drawing.Color.FromArgb(100, 100, 100, 255);
            m_oShineColor = System.Drawing.Color.FromArgb(180, 245, 252, 255);
            m_oGlowColor = System.Drawing.Color.FromArgb(50, 255, 255, 255);
            m_oOuterBorderColor = System.Drawing.Color.FromArgb(220, 100, 100, 100);
            m_oInnerBorderColor = System.Drawing.Color.FromArgb(200, 255, 255, 255);
            m_eButtonShape = ButtonShape.RoundRectangle;
            // The default matches the 8 px value that CreateShape uses for borders.
            m_nCornerFactor = 8;

            m_bSupportsAnnimation = false;
            m_bSupportsPressed = true;
            m_bSupportsDisabled = false;

            m_nAnimationLength = 75;

            m_oControl = ctl;

            m_Frames = new List<Image>();

            //Register events

            m_oControl.DoubleClick += new EventHandler(MouseEnter);
            // The DoubleClick hook above also routes to MouseEnter, whose m_bHovering guard makes
            // a double click do nothing while the pointer already hovers.
            m_oControl.MouseEnter += new EventHandler(MouseEnter);
            m_oControl.MouseLeave += new EventHandler(MouseLeave);
            m_oControl.MouseDown += new System.Windows.Forms.MouseEventHandler(MouseDown);
            m_oControl.MouseUp += new System.Windows.Forms.MouseEventHandler(MouseUp);

            // Frames are built before the timer exists; frame creation does not touch the timer.
            CreateFrames();

            timer = new System.Windows.Forms.Timer();
            // A full fade from 0 to 10 takes at least ten ticks of this interval, one frame per
            // tick.
            timer.Interval = 10;
            timer.Tick += new EventHandler(timer_Tick);
        } 

        /// <summary>
        /// A drawer with no control and no prerendered frames; its owner sets Parameters and
        /// calls DrawButton on each paint.
        /// </summary>
        public GlassDraw()
        {
            m_Frames = new List<Image>();
            m_eButtonShape = ButtonShape.RoundRectangle;
            m_nCornerFactor = 8;
        }

        #endregion Constructors

        #region Dispose Region

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup runs once: later calls, and calls with bDisposing false, return immediately.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (m_bDisposed || !bDisposing) return;

            // Disposes every cached bitmap and empties the list.
            DestroyFrames();

            if (timer != null)
            {
                timer.Stop();
            }
            timer.Dispose();

            // Removing with fresh delegate instances works because delegates compare equal when
            // their target and method match, so each handler the constructor added is detached.
            m_oControl.DoubleClick -= new EventHandler(MouseEnter);
            m_oControl.MouseEnter -= new EventHandler(MouseEnter);
            m_oControl.MouseLeave -= new EventHandler(MouseLeave);
            m_oControl.MouseDown -= new System.Windows.Forms.MouseEventHandler(MouseDown);
            m_oControl.MouseUp -= new System.Windows.Forms.MouseEventHandler(MouseUp);

            m_bDisposed = true;
			} 
        #endregion Dispose Region

        #region Public Fields

        /// <summary>
        /// Example: a 100x30 control with a Padding of 2 on every side gets 96x26 bitmaps drawn at
        /// (2, 2). Any change re-renders every frame.
        /// </summary>
        public System.Windows.Forms.Padding Padding
        {
            get
            {
                return m_padding;
            }
            set
            {
                if (m_padding != value)
                {
                    m_padding = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }


        /// <summary>
        /// Only the top shine's arcs read this value, yet a change still re-renders every cached
        /// frame.
        /// </summary>
        public int CornerFactor
        {
            get
            {
                return m_nCornerFactor;
            }
            set
            {
                if (m_nCornerFactor != value)
                {
                    m_nCornerFactor = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        public int AnnimationLength
        {
            get
            {
                return m_nAnimationLength;
            }
            set
            {
                if (m_nAnimationLength != value)
                {
                    m_nAnimationLength = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        public System.Drawing.Color BackColor
        {
            get
            {
                return m_oBackColor;
            }
            set
            {
                if (m_oBackColor != value)
                {
                    m_oBackColor = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        /// <summary>
        /// The one colour that does not rebuild frames, since no frame drawing reads it.
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get
            {
                return m_oForeColor;
            }
            set
            {
                m_oForeColor = value;
            }
        }

        public System.Drawing.Color ShineColor
        {
            get
            {
                return m_oShineColor;
            }
            set
            {
                if (m_oShineColor != value)
                {
                    m_oShineColor = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        public System.Drawing.Color GlowColor
        {
            get
            {
                return m_oGlowColor;
            }
            set
            {
                if (m_oGlowColor != value)
                {
                    m_oGlowColor = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        public System.Drawing.Color OuterBorderColor
        {
            get
            {
                return m_oOuterBorderColor;
            }
            set
            {
                if (m_oOuterBorderColor != value)
                {
                    m_oOuterBorderColor = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        public System.Drawing.Color InnerBorderColor
        {
            get
            {
                return m_oInnerBorderColor;
            }
            set
            {
                if (m_oInnerBorderColor != value)
                {
                    m_oInnerBorderColor = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        /// <summary>
        /// The disabled bitmap is built either way; this flag only decides whether a disabled
        /// control shows it.
        /// </summary>
        public bool SupportsDisabled
        {
            get
            {
                return m_bSupportsDisabled;
            }
            set
            {
                if (m_bSupportsDisabled != value)
                {
                    m_bSupportsDisabled = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        /// <summary>
        /// Besides choosing the pressed frame, this flag decides whether Space presses invalidate
        /// the control.
        /// </summary>
        public bool SupportsPressed
        {
            get
            {
                return m_bSupportsPressed;
            }
            set
            {
                if (m_bSupportsPressed != value)
                {
                    m_bSupportsPressed = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        /// <summary>
        /// Switches CreateFrames between ten glow frames and one static hover frame, and switches
        /// MouseEnter and MouseLeave between fading and a plain repaint.
        /// </summary>
        public bool SupportsAnnimation
        {
            get
            {
                return m_bSupportsAnnimation;
            }
            set
            {
                if (m_bSupportsAnnimation != value)
                {
                    m_bSupportsAnnimation = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        }

        /// <summary>
        /// Values other than Rectangle, RoundRectangle, RoundBottom and RoundTop give empty border
        /// and fill paths. The shine is then the only part that shows, because the glow overlays
        /// are clipped to the empty fill.
        /// </summary>
        public GlassDraw.ButtonShape Shape
        {
            get
            {
                return m_eButtonShape;
            }
            set
            {
                if (m_eButtonShape != value)
                {
                    m_eButtonShape = value;
                    DestroyFrames();
                    CreateFrames();
                }
            }
        } 

        #endregion Public Fields

        #region Control events

        /// <summary>
        /// Bitmaps are sized to the control, so a new size needs a full rebuild.
        /// </summary>
        protected void SizeChanged(object sender, EventArgs e)
        {
            DestroyFrames();
            CreateFrames();
        }

        /// <summary>
        /// Clears every interaction flag so that losing focus mid-press leaves no pressed or
        /// hovered state. It does not invalidate, so the change shows on the next paint.
        /// </summary>
        protected void Leave(object sender, EventArgs e)
        {
            m_bFocused = false;
            m_bFocusedByKey = false;
            m_bMouseDown = false;
            m_bKeyDown = false;
            m_bHovering = false;
        }

        protected void Enter(object sender, EventArgs e)
        {
            m_bFocused = true;
            m_bFocusedByKey = true;
        }

		/// <summary>
		/// Only Space counts as a press. The m_bKeyDown guard ignores the repeated KeyDown events
		/// that a held key produces, so the control repaints once per press.
		/// </summary>
		protected void KeyDown (object sender, System.Windows.Forms.KeyEventArgs kevent)
		{
            if (kevent.KeyCode == System.Windows.Forms.Keys.Space)
            {
                if (!m_bKeyDown)
                {
                    m_bKeyDown = true;

                    if (SupportsPressed)
                    {
                        m_oControl.Invalidate();
                    }
                }
            }
		}

        /// <summary>
        /// Mirrors KeyDown: releasing Space clears the press and repaints only if a press was
        /// recorded.
        /// </summary>
        protected void KeyUp(object sender, System.Windows.Forms.KeyEventArgs kevent)
        {
            if (kevent.KeyCode == System.Windows.Forms.Keys.Space)
            {
                if (m_bKeyDown)
                {
                    m_bKeyDown = false;

                    if (SupportsPressed)
                    {
                        m_oControl.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Sets hover once per entry. With animation it starts or reverses the fade; otherwise it
        /// repaints so DrawButtonBackgroundFromBuffer can pick the hover frame.
        /// </summary>
        protected void MouseEnter(object sender, EventArgs e)
        {
            if (!m_bHovering)
            {
                m_bHovering = true;

                if (m_bSupportsAnnimation)
                {
                    FadeIn();
                }
                else
                {
                    m_oControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// Clears hover, then fades the glow out or repaints; a leave without a recorded hover does
        /// nothing.
        /// </summary>
        protected void MouseLeave(object sender, EventArgs e)
        {
            if (m_bHovering)
            {
                m_bHovering = false;

                if (m_bSupportsAnnimation)
                {
                    FadeOut();
                }
                else
                {
                    m_oControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// Tracks hover from the pointer position in client coordinates. Inside the control it
        /// enters hover unless already hovering or pressed, and it drops a recorded mouse press
        /// once capture has been lost. Outside the control it leaves hover unless Space or a held
        /// mouse button keeps it pressed.
        /// </summary>
        protected void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Rectangle clientRect = new System.Drawing.Rectangle(0, 0, m_oControl.Width, m_oControl.Height);

            if (clientRect.Contains(e.X, e.Y))
            {
                if (!m_bHovering && !Pressed)
                {
                    MouseEnter(sender, e);
                }
                else if (m_bSupportsPressed && m_bMouseDown && !m_oControl.Capture)
                {
                    m_bMouseDown = false;
                    m_oControl.Invalidate();
                }
            }
            else
            {
                if (m_bHovering && !Pressed)
                {
                    MouseLeave(sender, e);
                }
            }
        }

        /// <summary>
        /// Left button only. Capturing the mouse makes the control receive the matching MouseUp
        /// even when the button is released outside it.
        /// </summary>
        protected void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
                m_oControl.Capture = true;

                m_bMouseDown = true;

                if ( m_bSupportsAnnimation || m_bSupportsPressed )
				{
                    m_oControl.Invalidate();
				}
			}
		}
        
		/// <summary>
		/// Releases capture and the press; the repaint happens only when pressed or animated looks
		/// are in use.
		/// </summary>
		protected void MouseUp (object sender, System.Windows.Forms.MouseEventArgs e)
		{
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                m_oControl.Capture = false;

                m_bMouseDown = false;

                if (m_bSupportsAnnimation || m_bSupportsPressed)
                {
                    m_oControl.Invalidate();
                }
            }
        }

        #endregion Control events

        /// <summary>
        /// Colours and shape used by DrawButton.
        /// </summary>
        public ButtonParameters Parameters { get; set; }

        /// <summary>
        /// When true DrawButton adds the glow, at the opacity of Parameters.GlowColor's alpha.
        /// </summary>
        public bool ShowGlow { get; set; }

        /// <summary>
        /// Paints straight to g without cached frames, using Parameters (or a new ButtonParameters
        /// when it is unset) and this instance's corner factor. ShowGlow is passed as the animating
        /// flag, and the glow opacity is GlowColor's alpha over 255, so alpha 51 gives 0.2. The
        /// button is always drawn enabled, unpressed and not hovered.
        /// </summary>
        public void DrawButton(Graphics g, Rectangle rect)
        {
            ButtonParameters p = this.Parameters ?? new ButtonParameters();
            DrawButtonBackground(g, rect, p.Shape, m_nCornerFactor, p.BackgroundColor, p.InnerOutlineColor,
                                 p.OuterOutlineColor, p.GlowColor, p.ShineColor, false, false, ShowGlow, true,
                                 p.GlowColor.A / 255f);
        }

        #region Static Drawing Methods

        /// <summary>
        /// Draws one cached bitmap unscaled at the Padding offset. Priority: disabled (if
        /// supported), then pressed (if supported), then the glow frame for m_nCurrentFrame, then
        /// the single hover frame, else normal. Example: m_nCurrentFrame 4 selects index 3 + 4 - 1
        /// = 6, the frame rendered at opacity 0.4. Nothing is drawn after disposal, for a null
        /// graphics, or when no frames exist.
        /// </summary>
        public void DrawButtonBackgroundFromBuffer(Graphics graphics)
        {
            if (m_bDisposed || graphics == null || m_Frames.Count == 0) return;

            int offsetX = Padding.Left;
            int offsetY = Padding.Top;

            Image frame = m_Frames[FRAME_NORMAL];

            if (!m_oControl.Enabled && m_bSupportsDisabled)
            {
                frame = m_Frames[FRAME_DISABLED];
            }
            else if (Pressed && m_bSupportsPressed)
            {
                frame = m_Frames[FRAME_PRESSED];
            }
            else if (HasAnimationFrames)
            {
                //Glow follows the current animation frame
                if (m_nCurrentFrame > 0)
                    frame = m_Frames[FRAME_ANIMATED + Math.Min(m_nCurrentFrame, m_nFrameCount) - 1];
            }
            else if (m_bHovering && m_Frames.Count > FRAME_ANIMATED)
            {
                frame = m_Frames[FRAME_ANIMATED];
            }

            graphics.DrawImageUnscaled(frame, offsetX, offsetY);
        }

        /// <summary>
        /// Renders one state into a new bitmap the size of the control minus Padding, using the
        /// instance's colours and shape. A control no larger than its padding gives a zero or
        /// negative size, which the Bitmap constructor rejects with ArgumentException.
        /// </summary>
        private Image CreateBackgroundFrame(bool pressed, bool hovered, bool animating, bool enabled, float glowOpacity)
        {
            Image image =
                new Bitmap(m_oControl.Width - Padding.Left - Padding.Right,
                           m_oControl.Height - Padding.Top - Padding.Bottom);

            using (Graphics graph = Graphics.FromImage(image))
            {
                DrawButtonBackground(graph,
                                         new Rectangle(0, 0, 
                                             m_oControl.Width - Padding.Left - Padding.Right,
                                             m_oControl.Height - Padding.Top - Padding.Bottom),
                                         Shape, CornerFactor, BackColor, InnerBorderColor,
                                         OuterBorderColor, GlowColor, ShineColor, pressed, hovered, animating,
                                         enabled, glowOpacity);
            }
            return image;
        }

        /// <summary>
        /// Shine and glow colours are white and enabled is passed as false, so the fill is always
        /// the fixed grey gradient and BackColor has no effect on it.
        /// </summary>
        public static void DrawButtonBackground(Graphics g, System.Drawing.Rectangle rectangle, ButtonShape eButtonShape,  int nCornerFactor, System.Drawing.Color BackColor, System.Drawing.Color InnerBorderColor, System.Drawing.Color OuterBorderColor)
        {
            DrawButtonBackground(g, rectangle, eButtonShape, nCornerFactor, BackColor, InnerBorderColor, OuterBorderColor, System.Drawing.Color.White, System.Drawing.Color.White, false, false, false, false, 0.0f );
        }

        /// <summary>
        /// Order of drawing: the outer border on rectangle, the inner border 1 px inside it, then,
        /// a further 1 px in, the top shine, the gradient fill over the whole shape and finally a
        /// glow overlay. Borders and fill use CreateShape's fixed value of 8, while nCornerFactor
        /// shapes only the shine. Example: a 100x30 rectangle at (0,0) gets its inner border on
        /// 98x28 at (1,1) and its fill on 96x26 at (2,2). The anti-alias smoothing mode stays set
        /// on g afterwards.
        /// </summary>
        public static void DrawButtonBackground(Graphics g, System.Drawing.Rectangle rectangle, ButtonShape eButtonShape, int nCornerFactor, System.Drawing.Color BackColor, System.Drawing.Color InnerBorderColor, System.Drawing.Color OuterBorderColor, System.Drawing.Color GlowColor, System.Drawing.Color ShineColor, bool pressed, bool hovered, bool animating, bool enabled, float glowOpacity)
		{
            // Draw outer border
            using (Pen outerBorderPen = new Pen(OuterBorderColor))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath outerBorderPath = CreateShape(rectangle, eButtonShape)) 
                    g.DrawPath(outerBorderPen, outerBorderPath);
            }

		    rectangle = new System.Drawing.Rectangle(rectangle.Left + 1, rectangle.Top + 1, rectangle.Width - 2, rectangle.Height - 2);
		
			// Draw inner border
            using (Pen innerBorderPen = new Pen(InnerBorderColor))
            {
                using (GraphicsPath roundShaperPath = CreateShape(rectangle, eButtonShape))
                    g.DrawPath(innerBorderPen, roundShaperPath);
            }

			rectangle = new System.Drawing.Rectangle( rectangle.Left + 1, rectangle.Top + 1, rectangle.Width - 2, rectangle.Height - 2 );
		
			// Create Rounded Path
		    using (GraphicsPath roundedPath = CreateShape(rectangle, eButtonShape))
		    {
				// Gradient stops from top to bottom. Pressed: glow, back, back, then back darkened
				// to 85% and made opaque, so (100,100,255) becomes (85,85,216). Hovered: back,
				// then ControlPaint.Light at 0.75, then at 0.25. Otherwise: back, then Light at
				// 0.5 twice.
				Color[] bottomColor = pressed
				                              ? new Color[]
				                                  {
				                                      GlowColor, BackColor, BackColor,
				                                      Color.FromArgb(255, (int) (BackColor.R*0.85), (int) (BackColor.G*0.85),
				                                                     (int) (BackColor.B*0.85))
				                                  }
				                              : hovered
				                                        ? new Color[]
				                                            {
				                                                BackColor, System.Windows.Forms.ControlPaint.Light(BackColor, 0.75f), System.Windows.Forms.ControlPaint.Light(BackColor, 0.25f)
				                                            }
				                                        : new Color[]
				                                            {
				                                                BackColor, System.Windows.Forms.ControlPaint.Light(BackColor, 0.5f), System.Windows.Forms.ControlPaint.Light(BackColor, 0.5f)
				                                            };
		
				// A disabled look overrides every other state with four fixed greys, lighter at
				// both ends.
				if (!enabled)
				{
					bottomColor = new Color[] { Color.FromArgb(255, 180, 180, 180), Color.FromArgb(255, 130, 130, 130), Color.FromArgb(255, 130, 130, 130), Color.FromArgb(255, 180, 180, 180) };
				}
				
		        // Create top shine rectangle
			    using (GraphicsPath topShinePath = new GraphicsPath())
			    {
			        // When pressed, the shine is a plain rectangle over the top half less 2 px,
			        // and it is later only outlined, not filled.
			        if (pressed)
			        {
			            topShinePath.AddRectangle(new RectangleF(rectangle.X, rectangle.Y + 1, rectangle.Width,
			                                                     rectangle.Height/2 - 2));
			        }
			        else {
                        switch (eButtonShape)
                        {
                            // For the Rectangle shape the shine covers the top 1/2.3 of the
                            // height, about 11.3 px of a 26 px fill area.
                            case ButtonShape.Rectangle:
                                topShinePath.AddRectangle(new RectangleF(rectangle.X, rectangle.Y + 1, rectangle.Width, 
							  rectangle.Height / (float)2.3));
                                break;

                            // Other shapes get rounded top corners of diameter nCornerFactor,
                            // running down to half height and inset 1 px left and right. With a
                            // height of 26 the shine ends at Y + 13.
                            default:
                                topShinePath.AddLine(rectangle.X + nCornerFactor, rectangle.Y + 1, rectangle.Right - nCornerFactor, rectangle.Y + 1);
                                topShinePath.AddArc(rectangle.Right - nCornerFactor, rectangle.Y + 1, nCornerFactor, nCornerFactor, 270, 90);
                                topShinePath.AddLine(rectangle.Right - 1, rectangle.Y + nCornerFactor, rectangle.Right - 1, rectangle.Y + rectangle.Height/2);
                                topShinePath.AddLine(rectangle.Right - 1, rectangle.Y + rectangle.Height / 2, rectangle.X + 1, rectangle.Y + rectangle.Height / 2);
                                topShinePath.AddLine(rectangle.X + 1, rectangle.Y + rectangle.Height / 2, rectangle.X + 1, rectangle.Y + nCornerFactor);
                                topShinePath.AddArc(rectangle.X + 1, rectangle.Y + 1, nCornerFactor, nCornerFactor, 180, 90);
                                break;
                        }
			        }
					topShinePath.CloseFigure();

					// Fill the top Shine path
					using ( LinearGradientBrush brushBottomShine = new LinearGradientBrush(topShinePath.GetBounds(), ShineColor, System.Windows.Forms.ControlPaint.Light(ShineColor, 0.75f), LinearGradientMode.Vertical))
					{
						// The fill gradient runs from ShineColor to a lighter ShineColor over the
						// path's bounds; a pressed button gets only an outline in ShineColor.
						if (!pressed)
						{
                            g.FillPath(brushBottomShine, topShinePath);
						}
						else
						{
					        using (Pen pen = new Pen(ShineColor))
					        {
					            g.DrawPath(pen, topShinePath);
					        }
					    }
					}
				}

				// The brush rectangle starts 1 px lower but keeps the full height, so the gradient
				// extends 1 px past the bottom of the fill path.
				using ( LinearGradientBrush lgbottom = new LinearGradientBrush(new RectangleF( rectangle.X, rectangle.Y + 1, rectangle.Width, rectangle.Height), bottomColor[0], bottomColor[1], LinearGradientMode.Vertical))
				{
					ColorBlend blend2 = new ColorBlend();
					// Positions must match the colour count: four stops place the middle two at
					// 25% and 80%, and three stops place the middle one at 50%.
					if (bottomColor.Length > 3)
					{
						blend2.Colors = bottomColor;
						blend2.Positions = new[] {0.0F, 0.25f, 0.8f, 1.0f};
					}
					else if (bottomColor.Length > 2)
					{
						blend2.Colors = bottomColor;
						blend2.Positions = new[] {0.0F, 0.5f, 1.0f};
					}
					else
					{
						blend2.Colors = bottomColor;
						blend2.Positions = new[] {0.0F, 1.0f};
					}
		
					// InterpolationColors replaces the two colours given to the constructor with
					// the full blend.
					lgbottom.InterpolationColors = blend2;

		            g.FillPath(lgbottom, roundedPath);
				}
		
				// Animating draws GlowColor at alpha glowOpacity*255 (0.3 gives 76) over the
				// radial ellipse, then a faint white wash over the whole shape, both clipped to
				// the fill path. glowOpacity must stay within 0 to 1, or Color.FromArgb throws.
				// Each block restores the old clip so later drawing on g is not confined to the
				// button.
				if (animating)
				{
                    using (SolidBrush brushGlow = new SolidBrush(Color.FromArgb((int)(glowOpacity * 255), GlowColor)))
                    using (GraphicsPath glowPath = CreateBottomRadialPath(rectangle))
                    {
                        Region oldClip = g.Clip;

                        g.SetClip(roundedPath, CombineMode.Intersect);

                        g.FillPath(brushGlow, glowPath);
                        
                        g.Clip = oldClip;
                    }
                    using (SolidBrush brushGlow = new SolidBrush(Color.FromArgb(32, 255, 255, 255)))
                    using (GraphicsPath glowPath = CreateBottomRadialPath(rectangle))
                    {
                        Region oldClip = g.Clip;

                        g.SetClip(roundedPath, CombineMode.Intersect);

                        g.FillPath(brushGlow, roundedPath);

                        g.Clip = oldClip;
                    }
		        }
		        else if (pressed)
		        {
                    // Pressed draws a 32-alpha GlowColor band over the top half, 2 px narrower
                    // than the fill and clipped to the shape.
                    using (SolidBrush brushGlow = new SolidBrush(Color.FromArgb(32, GlowColor)))
                    {
                        Region oldClip = g.Clip;

                        g.SetClip(roundedPath, CombineMode.Intersect);

                        g.FillRectangle(brushGlow, new RectangleF(rectangle.X, rectangle.Y + 1,
                                                                     rectangle.Width - 2,
                                                                     (rectangle.Height / 2)));

                        g.Clip = oldClip;
                    }
		        }
                else if (hovered)
                {
                    // Hovered without animation draws a 16-alpha white ellipse, clipped to the
                    // shape.
                    using (SolidBrush brushGlow = new SolidBrush(Color.FromArgb(16, 255, 255, 255)))
                    using (GraphicsPath path = CreateBottomRadialPath(rectangle))
                    {
                        Region oldClip = g.Clip;

                        g.SetClip(roundedPath, CombineMode.Intersect);

                        g.FillPath(brushGlow, path);

                        g.Clip = oldClip;
                    }
                }
            }
		}
        #endregion Static Drawing Methods

        #region Other Methods

        /// <summary>
        /// Through this overload every border path gets the value 8.
        /// </summary>
        public static GraphicsPath CreateShape(System.Drawing.Rectangle rectangle, ButtonShape eButtonShape)
        {
            return CreateShape(rectangle, eButtonShape, 8);
        }

        /// <summary>
        /// Builds a closed outline in rectangle. RoundRectangle uses quarter arcs whose bounding
        /// square is radius wide, so each corner's radius is half of radius. RoundBottom and
        /// RoundTop cut the two corners on one side with straight 45-degree chamfers, each leg
        /// radius long. Any other ButtonShape adds nothing and the returned path is empty. The
        /// caller owns and disposes the path.
        /// </summary>
        public static GraphicsPath CreateShape(System.Drawing.Rectangle rectangle, ButtonShape eButtonShape, int radius)
		{
			GraphicsPath roundShaperPath = new GraphicsPath ();
			
			switch (eButtonShape)
			{
                case ButtonShape.Rectangle:
					roundShaperPath.AddRectangle(rectangle); // No size factors needed for a default rect button
					break;

                case ButtonShape.RoundRectangle:
					roundShaperPath.AddLine (rectangle.X + radius, rectangle.Y, rectangle.Right - radius, rectangle.Y);
                    roundShaperPath.AddArc(rectangle.Right - radius, rectangle.Y, radius, radius, 270, 90);
                    roundShaperPath.AddLine(rectangle.Right, rectangle.Y + radius, rectangle.Right, rectangle.Bottom - radius);
                    roundShaperPath.AddArc(rectangle.Right - radius, rectangle.Bottom - radius, radius, radius, 0, 90);
                    roundShaperPath.AddLine(rectangle.Right - radius, rectangle.Bottom, rectangle.X + radius, rectangle.Bottom);
                    roundShaperPath.AddArc(rectangle.X, rectangle.Bottom - radius, radius, radius, 90, 90);
                    roundShaperPath.AddLine(rectangle.X, rectangle.Bottom - radius, rectangle.X, rectangle.Y + radius);
                    roundShaperPath.AddArc(rectangle.X, rectangle.Y, radius, radius, 180, 90);
					break;

                case ButtonShape.RoundBottom:
					roundShaperPath.AddLine (rectangle.X, rectangle.Y, rectangle.X, rectangle.Bottom - radius);
                    roundShaperPath.AddLine(rectangle.X, rectangle.Bottom - radius, rectangle.X + radius, rectangle.Bottom);
                    roundShaperPath.AddLine(rectangle.X + radius, rectangle.Bottom, rectangle.Right - radius, rectangle.Bottom);
                    roundShaperPath.AddLine(rectangle.Right - radius, rectangle.Bottom, rectangle.Right, rectangle.Bottom - radius);
                    roundShaperPath.AddLine(rectangle.Right, rectangle.Bottom - radius, rectangle.Right, rectangle.Y);
					break;

                case ButtonShape.RoundTop:
					roundShaperPath.AddLine (rectangle.X, rectangle.Bottom, rectangle.X, rectangle.Y + radius);
                    roundShaperPath.AddLine(rectangle.X, rectangle.Y + radius, rectangle.X + radius, rectangle.Y);
                    roundShaperPath.AddLine(rectangle.X + radius, rectangle.Y, rectangle.Right - radius, rectangle.Y);
                    roundShaperPath.AddLine(rectangle.Right - radius, rectangle.Y, rectangle.Right, rectangle.Y + radius);
                    roundShaperPath.AddLine(rectangle.Right, rectangle.Y + radius, rectangle.Right, rectangle.Bottom);
					break;
			}

			// For RoundBottom and RoundTop, closing adds the missing straight side from the last
			// point back to the first.
			roundShaperPath.CloseFigure ();
			
			return roundShaperPath;
		}

        /// <summary>
        /// Returns an ellipse centred on rectangle, widened by Width/2 on each side and grown by
        /// Width - Height/2 above and below. Example: 96x26 at (2,2) inflates by 48 and 83 to
        /// 192x192 at (-46,-81), a circle that contains the whole button, so the clipped glow fills
        /// it.
        /// </summary>
        public static GraphicsPath CreateBottomRadialPath(Rectangle rectangle)
        {
            GraphicsPath path = new GraphicsPath();

            rectangle.Inflate(rectangle.Width/2, rectangle.Width - rectangle.Height / 2);
            path.AddEllipse(rectangle);

            return path;
        }
        /// <summary>
        /// True only when the ten glow frames were built (13 bitmaps); the single-hover layout has
        /// 4.
        /// </summary>
        private bool HasAnimationFrames
        {
            get
            {
                return m_Frames.Count >= FRAME_ANIMATED + m_nFrameCount;
            }
        }

        /// <summary>
        /// Builds glow frames or a single hover frame according to SupportsAnnimation.
        /// </summary>
        private void CreateFrames()
        {
            CreateFrames(m_bSupportsAnnimation);
        }

        /// <summary>
        /// Does nothing while frames already exist, so a rebuild needs DestroyFrames first, as the
        /// setters do. A Transparent BackColor leaves the list empty, and buffered drawing then
        /// paints nothing. The test uses Color equality, which also compares known-colour identity,
        /// so a transparent colour built from ARGB values does not match it.
        /// </summary>
        private void CreateFrames(bool bWithAnimationFrames)
        {
            if (m_bDisposed || m_Frames.Count > 0) return;

            if (m_oBackColor != System.Drawing.Color.Transparent)
        {
                //Regular Frames
                m_Frames.Add(CreateBackgroundFrame(false, false, false, true, 0.0f));
                m_Frames.Add(CreateBackgroundFrame(false, false, false, false, 0.0f));
                m_Frames.Add(CreateBackgroundFrame(true, false, false, true, 0.0f));

                //Animation Frames
                if (bWithAnimationFrames)
                {
                    // Glow frames get opacity i/10, so index 3 holds 0.1 and index 12 holds 1.0.
                    for (int i = 1; i <= m_nFrameCount; i++)
                    {
                        m_Frames.Add(CreateBackgroundFrame(false, true, true, true, i / (float)m_nFrameCount));
                    }
                }
                else
                {
                    // Without animation a single frame, hovered but not animating, fills index
                    // FRAME_ANIMATED.
                    m_Frames.Add(CreateBackgroundFrame(false, true, false, true, 0.0f));
                }
            }
        }

        /// <summary>
        /// Disposes each bitmap to release its GDI resources before clearing; null slots are
        /// skipped.
        /// </summary>
        private void DestroyFrames()
        {
            for (int i = 0; i < m_Frames.Count; i++)
            {
                if (m_Frames[i] != null)
                {
                    m_Frames[i].Dispose();
                    m_Frames[i] = null;
                }
            }

            m_Frames.Clear();
        }

        #endregion Other Methods

        #region Animation Methods

        /// <summary>
        /// A held Space key always counts; a held mouse button counts only while m_bHovering is
        /// true.
        /// </summary>
        private bool Pressed
        {
            get
            {
                return m_bKeyDown || (m_bMouseDown && m_bHovering);
            }
        }

        /// <summary>
        /// Fading is in progress exactly while the timer runs.
        /// </summary>
        private bool isAnimating
        {
            get
            {
                return timer.Enabled;
            }
        }

        /// <summary>
        /// Idle: set the direction and start. Fading out: reverse in place, keeping m_nCurrentFrame
        /// so the glow climbs back from where it was. Already fading in: just repaint. The
        /// non-animated path jumps straight to frame 10, so the first tick stops the timer.
        /// </summary>
        private void FadeIn()
        {
            if (m_bSupportsAnnimation)
            {
                if (!this.isAnimating)
                {
                    m_nDirection = +1;
                    timer.Start();
                }
                else if (m_nDirection != +1)
                {
                    m_nDirection = +1;
                }
                else
                {
                    m_oControl.Invalidate();
                }
            }
            else
            {
                if (!this.isAnimating)
                {
                    m_nDirection = +1;
                    m_nCurrentFrame = m_nFrameCount;
                    timer.Start();
                }
            }
        }

        /// <summary>
        /// Points the fade downward and starts the timer. The non-animated path first sets the
        /// frame to 10, so the countdown takes ten repainting ticks.
        /// </summary>
        private void FadeOut()
        {
            if (m_bSupportsAnnimation)
            {
                m_nDirection = -1;
                timer.Start();
            }
            else
            {
                m_nDirection = -1;
                m_nCurrentFrame = m_nFrameCount;
                timer.Start();
            }
        }

        /// <summary>
        /// Moves m_nCurrentFrame one step per tick toward 10 or 0 and repaints; the tick that finds
        /// it at the end stops the timer without repainting. Example: fading in from 7 takes three
        /// repainting ticks to reach 10 and a fourth tick to stop.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (m_nDirection == +1) // fade in
            {
                if (m_nCurrentFrame == m_nFrameCount) // at end of fade-in?
                {
                    timer.Stop();
                }
                else // no, advance one frame
                {
                    m_nCurrentFrame++;
                    m_oControl.Invalidate();
                }
            }
            else // fade out
            {
                if (m_nCurrentFrame == 0) // at end of fade out?
                {
                    timer.Stop();
                }
                else // no, advance one frame
                {
                    m_nCurrentFrame--;
                    m_oControl.Invalidate();
                }
            }
		}
        #endregion Animation Methods
    }
}
