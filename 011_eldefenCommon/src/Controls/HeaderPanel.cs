/*
 * A WinForms panel that draws its own window frame. It answers WM_NCCALCSIZE and WM_NCPAINT
 * itself, painting a shaped border, a cached gradient header bitmap with title text, and an
 * optional close button into the non-client area. RecalcNonClientArea derives mrectNC from the
 * window rectangle, trimmed per shape for a shadow margin, and every frame-painting routine draws
 * relative to that rectangle. Setters that change the look call DestroyHeaderBuffer when the
 * header bitmap depends on them, then InvalidateNC, which makes Windows recompute and repaint the
 * frame. A click on the painted close button raises OnClosed and hides the panel, and client left
 * clicks can be passed on to the parent form's OnMouseDown.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using static eldefen.Common.Controls.GlassDraw;
using eldefen.Common;
using eldefen.Common.UI.ViewProviders;

namespace eldefen.Common.Controls
{
	/// <summary>
	/// Summary description for HeaderPanel.
	/// </summary>
	public partial class HeaderPanel : System.Windows.Forms.Panel, IHeaderPanelControlViewProvider
	{
		public delegate void OnClosedHandler(object sender);	// what to do when the user closes the panel... (IN)
		public event OnClosedHandler OnClosed;					// what to do when the user closes the panel...
		
		/// <summary>
		/// Width in pixels of each border line. RecalcNonClientArea doubles it to inset the client
		/// rectangle, and DrawBorder and DrawHeader inset inner rectangles by it on each side.
		/// </summary>
		private const int DEFAULT_BORDER_WIDTH			= 1;
		/// <summary>
		/// Pixels cut from the right and bottom of the window rectangle for most shapes, and cut
		/// again from the client size in RecalcNonClientArea.
		/// </summary>
		private const int DEFAULT_SHADOW_WIDTH			= 5;
		/// <summary>
		/// Extra margin taken for SawTooth on both axes and for Ticket twice on the width, and
		/// added back to the width for the curve shapes. It is also the starting corner factor for
		/// both border and header.
		/// </summary>
		private const int DEFAULT_ROUNDED_CORNER_INSET	= 5;

		public event EventHandler<PaintEventArgs> PaintHeader;
        /// <summary>
        /// Shape of the border paths and of the header path. It also picks the shadow trimming in
        /// RecalcNonClientArea and the corner patches in PaintNonClientArea.
        /// </summary>
        private ButtonShape meShape;
		/// <summary>
		/// Only read in DrawHeader, where Square changes the corner factor.
		/// </summary>
		private ButtonShape meHeaderShape;

		/// <summary>
		/// Header colors start from FormSkin's values. Setters for the back, border and shadow
		/// colors discard the cached header bitmap; the fore color setter only repaints, since text
		/// is drawn fresh on each paint.
		/// </summary>
		private Color		mHeaderBackColor		= FormSkin.HeaderBackColor;
		private Color		mHeaderForeColor		= FormSkin.HeaderForeColor;
		private Color		mHeaderInnerBorderColor	= FormSkin.HeaderInnerBorderColor;
		private Color		mHeaderOutterBorderColor= FormSkin.HeaderOutterBorderColor;
		private Color		mShadowColor			= FormSkin.ShadowColor;

		private	bool		mbHeaderVisible			= true;
		/// <summary>
		/// Height in pixels of the header bitmap; its width is mrectNC.Width at the time it is
		/// built.
		/// </summary>
		private int			mnHeaderHeight			= 64;
		private bool		mbTextShadow			= false;
		
		private ContentAlignment mTextAlign			= ContentAlignment.MiddleLeft;

		/// <summary>
		/// Corner factor for both border outlines, kept within 0..10 by CornerFactor.
		/// </summary>
		private int			mnCornerFactor			= DEFAULT_ROUNDED_CORNER_INSET;
		/// <summary>
		/// Corner factor for the header path, kept within 0..10.
		/// </summary>
		private int			mnHeaderCornerFactor	= DEFAULT_ROUNDED_CORNER_INSET;
		/// <summary>
		/// Exposed as HeaderOverhang and kept within 0..8.
		/// </summary>
		private int			mnSideIndentWidth		= DEFAULT_BORDER_WIDTH;

		/// <summary>
		/// Window-relative rectangle that every frame-painting routine draws in; rewritten by each
		/// RecalcNonClientArea call.
		/// </summary>
		private Rectangle	mrectNC					= Rectangle.Empty;				// NC client area
		/// <summary>
		/// mrectNC inset by two border widths at the top-left, and shrunk by two border widths plus
		/// the shadow width in size.
		/// </summary>
		private Rectangle	mrectClient				= Rectangle.Empty;				// client area
		
		/// <summary>
		/// Backs the overridden Text, so the base Control text is not set through that property.
		/// </summary>
		private string		mstrText				= string.Empty;

		/* For Close Button */
		private bool		m_bCloseButton			= false;
		/// <summary>
		/// Set by each DrawCloseButton call and hit-tested on WM_NCLBUTTONDOWN. The hit area
		/// therefore follows the last painted frame and stays empty until the button is first
		/// drawn.
		/// </summary>
		private Rectangle	m_CloseButtonRect;
		/// <summary>
		/// Backs the overridden BackColor and fills the patches PaintNonClientArea draws at the
		/// lower right of StraightEdges and Ticket frames.
		/// </summary>
		private Color		m_HeaderParentBackColor = FormSkin.HeaderParentBackColor;

		/// <summary>
		/// Cached header image; null means the next DrawHeader call rebuilds it.
		/// </summary>
		private Bitmap		m_bmpHeader				= null;
		/// <summary>
		/// Set when the close button is clicked; exposed through Closed.
		/// </summary>
		private bool		m_bClosed				= false;
		/// <summary>
		/// Guards WM_WINDOWPOSCHANGED against the nested copy sent by its own SetWindowPos call.
		/// </summary>
		private bool		m_bInWindowPosChanged	= false;
		
		private System.ComponentModel.IContainer components = null;

		#region HeaderPanel Constructor

		public HeaderPanel()
		{
            // Double buffering and UserPaint cover client-area painting; the frame is painted
            // separately through WM_NCPAINT.
            this.DoubleBuffered = true;

			this.InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint, true);
		}
		#endregion

		#region Properties
		public bool CloseButton
		{
			get { return m_bCloseButton;  } 
			set 
			{
				m_bCloseButton = value;
				// The close button is drawn, and its hit rectangle updated, only while this is
				// true.
				this.InvalidateNC();
			}
		}
		/// <summary>
		/// Shares mHeaderForeColor with HeaderForeColor, so both properties read and write the same
		/// color.
		/// </summary>
		public override Color ForeColor
		{
			get 
			{
				return mHeaderForeColor;
			}
			set
			{
				mHeaderForeColor = value;
				this.InvalidateNC();
			}
		}
		public GlassDraw.ButtonShape Shape
		{
			get 
			{
				return meShape;
			}
			set
			{
				meShape = value;
				// Discarded first because the header bitmap is built from meShape.
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}
		/// <summary>
		/// Sets/Gets the shape of the header.	
		/// </summary>
		public GlassDraw.ButtonShape HeaderShape
		{
			get 
			{
				return meHeaderShape;
			}
			set
			{
				meHeaderShape = value;
				this.InvalidateNC();
			}
		}
		public int HeaderOverhang
		{
			get { return mnSideIndentWidth;  } 
			set 
			{
				// Accepts 0 through 8. A value such as 9 or -1 throws before any state changes.
				if(value > 8 || value < 0) throw new ArgumentOutOfRangeException("HeaderOverhang");
				mnSideIndentWidth = value;
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}
		public override Color BackColor
		{
			get 
			{
				// This color is used for the corner patches, not as the panel background. Only the
				// client area is invalidated, so the frame shows the new color on its next
				// non-client paint.
				return m_HeaderParentBackColor;
			}
			set
			{
				m_HeaderParentBackColor = value;
				this.Invalidate();
			}
		}
		public Color HeaderBackColor
		{
			get 
			{
				return mHeaderBackColor;
			}
			set
			{
				mHeaderBackColor = value;
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}
		public Color HeaderForeColor
		{
			get 
			{
				return mHeaderForeColor;
			}
			set
			{
				mHeaderForeColor = value;
				this.InvalidateNC();
			}
		}
		public Color HeaderInnerBorderColor
		{
			get 
			{
				return mHeaderInnerBorderColor;
			}
			set
			{
				mHeaderInnerBorderColor = value;
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}
		public Color HeaderOuterBorderColor
		{
			get 
			{
				return mHeaderOutterBorderColor;
			}
			set
			{
				mHeaderOutterBorderColor = value;
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}
		public Color ShadowColor
		{
			get 
			{
				return mShadowColor;
			}
			set
			{
				mShadowColor = value;
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}
		public bool HeaderVisible
		{
			get 
			{
				return mbHeaderVisible;
			}
			set
			{
				mbHeaderVisible = value;

				// Only the frame is repainted; the cached bitmap is kept and reused when the
				// header is shown again.
				this.InvalidateNC();
			}
		}
		public int HeaderHeight
		{
			get 
			{
				return mnHeaderHeight;
			}
			set
			{
				mnHeaderHeight = value;
				// A new height needs a bitmap of a new size, so the cache is dropped.
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}		
		public bool TextShadow
		{
			get { return mbTextShadow;  } 
			set  { mbTextShadow = value; this.InvalidateNC(); }
		}
		public ContentAlignment TextAlign 
		{
			get { return mTextAlign;  } 
			set
			{
				// ContentAlignment members are distinct single bits. For a single member the AND
				// is therefore nonzero only when the new value equals the current one, and then
				// nothing is redrawn.
				if((value & this.mTextAlign) != 0)
					return;
				this.mTextAlign = value;
				this.InvalidateNC();
			}
		}

		public int CornerFactor
		{
			get { return mnCornerFactor;  } 
			set  
			{
				// Range is 0 to 10 inclusive; an out-of-range value throws and keeps the previous
				// factor.
				if(value > 10 || value < 0) throw new ArgumentOutOfRangeException("CornerFactor");
				
				mnCornerFactor = value;
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}
		public int HeaderCornerFactor
		{
			get { return mnHeaderCornerFactor;  } 
			set  
			{
				// Same 0 to 10 range as CornerFactor; this factor feeds only the header bitmap.
				if(value > 10 || value < 0) throw new ArgumentOutOfRangeException("HeaderCornerFactor");
				
				mnHeaderCornerFactor = value;
				this.DestroyHeaderBuffer();
				this.InvalidateNC();
			}
		}

		public bool Closed
		{
			get { return m_bClosed;  } 
			set 
			{
				// Only records the flag; it neither shows nor hides the panel.
				m_bClosed = value;
			}
		}
		#endregion
		
		#region Public Properties (Text)
		[Browsable(true)]
		public override string Text
		{
			set
			{
				// Null is stored as is; DrawText draws it as an empty string.
				mstrText = value;
				
				this.InvalidateNC();
			}
			get
			{
				return mstrText;
			}
		}

		#endregion

		#region Override Functions
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore (value);
		}

		protected override void OnResize(EventArgs eventargs)
		{
			// Both the client area and the frame are refreshed so the shape and header follow the
			// new size.
			this.Invalidate();
			this.InvalidateNC();
			
			base.OnResize (eventargs);
		}

		/// <summary>
		/// WM_NCCALCSIZE, WM_NCPAINT and the two button-down messages handled here skip base.WndProc;
		/// all others go to it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case (int)Win32.Message.WM_NCCALCSIZE: 
					/* Make NC Area */
					this.WmNCCalcSize(ref m);
					break;
				case (int) Win32.Message.WM_NCPAINT:
					/* NC PAINT */
					using(Graphics g = Graphics.FromHdc(Win32.User.GetWindowDC(m.HWnd)))
					{
						// GetWindowDC covers the whole window, so drawing coordinates are
						// window-relative, matching mrectNC.
						this.PaintNonClientArea(g);
					}
					// A zero result tells Windows the message was handled.
					m.Result = IntPtr.Zero;
					break;
				// LParam carries screen coordinates, which are converted to client coordinates
				// before the close-button rectangle is tested.
				case (int)Win32.Message.WM_NCLBUTTONDOWN:
					/* Make Mouse Point */
					Point point = new Point(Win32.User.LPARAMToPoint(m.LParam));
 
					/* Convert the Screen to Client Point */ 
					Win32.User.ScreenToClient(this.Handle, ref point);

					/* the close button was pressed */
					if(m_bCloseButton && m_CloseButtonRect.Contains(point))
					{
						/* Raise an OnClick event */
						this.RaiseOnClosedEvent();

						// Hiding happens after the handlers run, so an OnClosed handler still sees
						// the panel visible.
						this.Visible = false;

						m_bClosed = true;
					}
					break;
                case (int)Win32.Message.WM_LBUTTONDOWN:
                    // Applies only when the parent's type derives directly from Form, not when the
                    // parent is a plain Form or a deeper subclass.
                    if(this.Parent != null && this.Parent.GetType().BaseType == typeof(Form))
                    {
                        Form form = this.Parent as Form;

                        if(form != null)
                        {
                            // OnMouseDown is protected, so it is invoked by reflection with a
                            // left-button event. x is the low 16 bits of LParam and y the bits
                            // above; for example 0x00140032 gives (50, 20), in this panel's client
                            // coordinates.
                            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 5, m.LParam.ToInt32() & 0x0000FFFF, m.LParam.ToInt32() >> 16, 0) });
                        }
                    }
					break;
				case (int) Win32.Message.WM_WINDOWPOSCHANGED:
					// Base handling runs first so the control's bounds are updated before the
					// frame is recalculated.
					base.WndProc (ref m);

					// The frame changes below send this message again; that one only updates the bounds.
					if (m_bInWindowPosChanged)
						break;
					m_bInWindowPosChanged = true;

					// SWP_FRAMECHANGED with no move or size makes Windows send WM_NCCALCSIZE,
					// which goes through WmNCCalcSize and refreshes mrectNC.
					Win32.User.SetWindowPos(this.Handle, new IntPtr((int) Win32.ZOrder.HWND_TOP), 0, 0, 0, 0, 
											(int) Win32.PosFlags.SWP_FRAMECHANGED |
											(int) Win32.PosFlags.SWP_NOMOVE |
											(int) Win32.PosFlags.SWP_NOSIZE | 
											(int) Win32.PosFlags.SWP_NOOWNERZORDER | 
											(int) Win32.PosFlags.SWP_SHOWWINDOW);

					// Recomputes mrectNC and mrectClient, using the current mrectNC as the
					// proposed rectangle.
					this.RecalcNonClientArea(ref mrectNC);

					this.Invalidate();
					this.InvalidateNC();
					// Cleared only after the nested message has been handled, so the guard covers
					// the whole block.
					m_bInWindowPosChanged = false;
					break;
				default: 
					base.WndProc (ref m);
					break;
			}
		}

		#endregion

		#region Events to Override
		/// <summary>
		/// Raises PaintHeader with the given arguments if any handler is attached.
		/// </summary>
		protected virtual void OnPaintHeader(PaintEventArgs e)
		{
			/* Do all Events */
			if(PaintHeader != null)
			{
				/* Paint the Header */
				PaintHeader(this, e);
			}
		}
		#endregion

		#region Message Handlers
		/// <summary>
		/// The first rectangle at LParam is read as four ints. RecalcNonClientArea only reads it,
		/// so it goes back as read; the call is what refreshes mrectNC and mrectClient. Only with a
		/// nonzero WParam does LParam hold more than that one rectangle, and then the second is
		/// zeroed. WVR_REDRAW asks Windows to redraw the whole window.
		/// </summary>
		private void WmNCCalcSize(ref Message m)
		{
			Rectangle rect = Rectangle.Empty;
			
			rect.X = Marshal.ReadInt32(m.LParam, 0);
			rect.Y = Marshal.ReadInt32(m.LParam, 4);
			rect.Width = Marshal.ReadInt32(m.LParam, 8);
			rect.Height = Marshal.ReadInt32(m.LParam, 12);

			this.RecalcNonClientArea(ref rect);

			Marshal.WriteInt32(m.LParam, 0,  rect.X);
			Marshal.WriteInt32(m.LParam, 4,  rect.Y);
			Marshal.WriteInt32(m.LParam, 8,  rect.Width);
			Marshal.WriteInt32(m.LParam, 12, rect.Height);
			if(m.WParam != IntPtr.Zero)
			{
				Marshal.WriteInt32(m.LParam, 16, 0);
				Marshal.WriteInt32(m.LParam, 20, 0);
				Marshal.WriteInt32(m.LParam, 24, 0);
				Marshal.WriteInt32(m.LParam, 28, 0);
			}

			m.Result = new IntPtr((int) (Win32.WVR.REDRAW));
		}
		#endregion

		#region Non Client Paint handlers
		/// <summary>
		/// Sets mrectNC to rectProposed minus a shape-dependent margin on the right and bottom,
		/// then derives mrectClient from it; rectProposed itself is left unchanged. For example,
		/// (0,0,392,304) with a default shape gives mrectNC (0,0,387,299) and mrectClient
		/// (2,2,380,292).
		/// </summary>
		private void RecalcNonClientArea(ref Rectangle rectProposed)
		{
			// Two border widths separate mrectNC from the client rectangle.
			int nBorderCount = 2; /* For Client Border */

			/* Replace sides with border area */
			mrectNC		= rectProposed;

			switch(meShape)
			{
				
				case ButtonShape.StraightEdges: 
				case ButtonShape.Round:    
				case ButtonShape.Trapezoid: 
				case ButtonShape.StartArrow: 
				case ButtonShape.EndArrow:  
				case ButtonShape.Elliptic:     
				case ButtonShape.ExclamationPoint: 
				case ButtonShape.Star:
					mrectNC.Width	-= DEFAULT_SHADOW_WIDTH;
					mrectNC.Height	-= DEFAULT_SHADOW_WIDTH;
					mrectNC.X	+= 0;
					mrectNC.Y	+= 0;
					break;

				case ButtonShape.SawTooth: // add some for round corner
					// For SawTooth, 392x304 gives 382x294.
					mrectNC.Width	-= (DEFAULT_SHADOW_WIDTH + DEFAULT_ROUNDED_CORNER_INSET);
					mrectNC.Height	-= (DEFAULT_SHADOW_WIDTH + DEFAULT_ROUNDED_CORNER_INSET);
					mrectNC.X	+= 0;
					mrectNC.Y	+= 0;
					break;

				case ButtonShape.InwardCurve:	// add some for round corner
				case ButtonShape.OutwardCurve:	// to top
					// For the curve shapes the shadow cut and the inset cancel on the width, so
					// 392x304 gives 392x299.
					mrectNC.Width	 = (mrectNC.Width - (DEFAULT_SHADOW_WIDTH)) + DEFAULT_ROUNDED_CORNER_INSET;
					mrectNC.Height	 = (mrectNC.Height - (DEFAULT_SHADOW_WIDTH));
					mrectNC.X 	+= 0;
					mrectNC.Y 	+= 0;
					break;
				
				case ButtonShape.Ticket: 
					// For Ticket, a width of 392 gives 392 - (5 + 10) = 377.
					mrectNC.Width= (mrectNC.Width - (DEFAULT_SHADOW_WIDTH + (2 * DEFAULT_ROUNDED_CORNER_INSET)));
					mrectNC.Height	-= DEFAULT_SHADOW_WIDTH;
					mrectNC.X	+= 0;
					mrectNC.Y	+= 0;
					break;

				// Any other shape, Square included, is trimmed like the first group.
				default:
					mrectNC.Width	-= DEFAULT_SHADOW_WIDTH;
					mrectNC.Height	-= DEFAULT_SHADOW_WIDTH;
					mrectNC.X	+= 0;
					mrectNC.Y	+= 0;
					break;
			}

			mrectClient.Location = new Point(mrectNC.Left + (DEFAULT_BORDER_WIDTH * nBorderCount), 
				mrectNC.Top + (DEFAULT_BORDER_WIDTH * nBorderCount));

			// Width and height each lose 2 + 5 = 7 from mrectNC; for example 387 becomes 380.
			mrectClient.Size = new Size(mrectNC.Width - ((DEFAULT_BORDER_WIDTH * nBorderCount) + DEFAULT_SHADOW_WIDTH), 
				mrectNC.Height - ((DEFAULT_BORDER_WIDTH * nBorderCount) + DEFAULT_SHADOW_WIDTH));
		}

		/// <summary>
		/// Draws the border, then the header if visible, then shape-specific corrections, so the
		/// corrections paint over both.
		/// </summary>
		private void PaintNonClientArea(Graphics g)
		{			
			this.DrawBorder(g);

			if(mbHeaderVisible)
			{
				/* Draw the Header */
				this.DrawHeader(g);
			}

			/* Case to use a different shape for the lower corners */
			switch(meShape)
			{
				case ButtonShape.StraightEdges:    
					// For StraightEdges with mrectNC (0,0,387,299), this fills (9,294,373,5) along
					// the bottom and (382,9,5,285) down the right in the parent back color.
					g.FillRectangle(new SolidBrush(m_HeaderParentBackColor),
						mrectNC.Left + 9, mrectNC.Bottom - 5,
						mrectNC.Right - ((mrectNC.Left + 9) + 5), 5);

					g.FillRectangle(new SolidBrush(m_HeaderParentBackColor),
						mrectNC.Right - 5, mrectNC.Top + 9,
						5, (mrectNC.Bottom - 5) - (mrectNC.Top + 9));
					break;
				case ButtonShape.Round:    
					break;
				case ButtonShape.Trapezoid: 
					break;
				case ButtonShape.StartArrow:
					break;
				case ButtonShape.EndArrow:
					break;
				case ButtonShape.Elliptic:    
					break;
				case ButtonShape.ExclamationPoint: 
					break;
				case ButtonShape.Star: 
					break;
				case ButtonShape.SawTooth:     
					break;
				// Draws a diagonal across the top-right corner from (Right-2, Top+9) to (Right-9,
				// Top+2), then a short vertical tick at Left+10 from Top+2 to Top+6, both in the
				// outer border color.
				case ButtonShape.InwardCurve:   
					/* Draw the Diagonal against the Drawn Shapes */					
					g.DrawLine(new Pen(this.HeaderOuterBorderColor),
						mrectNC.Right - 2, mrectNC.Top + 9, mrectNC.Right - 9, mrectNC.Top + 2);

					/* Draw the Close Off Line for the Header Portion */
					g.DrawLine(new Pen(this.HeaderOuterBorderColor),
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 2, 
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 2 + 4);

					// Overdraws the middle of that tick, Top+3 to Top+5, in the header back color,
					// so only its ends keep the border color.
					g.DrawLine(
						new Pen(mHeaderBackColor), 
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 3, 
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 1 + 4);

					break;

				// Draws exactly the same lines as InwardCurve.
				case ButtonShape.OutwardCurve:
					/* Draw the Diagonal against the Drawn Shapes */					
					g.DrawLine(new Pen(this.HeaderOuterBorderColor),
						mrectNC.Right - 2, mrectNC.Top + 9, mrectNC.Right - 9, mrectNC.Top + 2);

					/* Draw the Close Off Line for the Header Portion */
					g.DrawLine(new Pen(this.HeaderOuterBorderColor),
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 2, 
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 2 + 4);

					g.DrawLine(
						new Pen(mHeaderBackColor), 
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 3, 
						mrectNC.Left + DEFAULT_SHADOW_WIDTH + 5, 
						mrectNC.Top + 1 + 4);

					break;
				
				case ButtonShape.Ticket:
					// For Ticket with mrectNC (0,0,387,299), this fills (14,277,363,5) along the
					// bottom and (376,9,5,268) down the right. These are raised and moved inward
					// compared with StraightEdges.
					g.FillRectangle
						( 
						new SolidBrush(m_HeaderParentBackColor),
						mrectNC.Left + 9 + 5, mrectNC.Bottom - 5 - 17,
						mrectNC.Right - ((mrectNC.Left + 9 + 5) + 5) - 5, 5
						);

					g.FillRectangle
						( 
						new SolidBrush(m_HeaderParentBackColor),
						mrectNC.Right - 5 - 6, mrectNC.Top + 9,
						5, (mrectNC.Bottom - 5 - 17) - (mrectNC.Top + 9)
						);

					break;				
				default:
					break;
			}
		}

		/// <summary>
		/// Strokes the shape twice: around mrectNC in the outer border color, and 1 pixel inside on
		/// every side in the inner border color, for example (0,0,387,299) and (1,1,385,297). Only
		/// the inner path also gets AssignTransformForShape.
		/// </summary>
		private void DrawBorder(Graphics g)
		{
			Rectangle rectOuter = new Rectangle
							(mrectNC.X, mrectNC.Y, mrectNC.Width, mrectNC.Height);

			Rectangle rectInner = new Rectangle
							(mrectNC.X + DEFAULT_BORDER_WIDTH, 
							mrectNC.Y + DEFAULT_BORDER_WIDTH, 
							mrectNC.Width - (DEFAULT_BORDER_WIDTH * 2), 
							mrectNC.Height - (DEFAULT_BORDER_WIDTH * 2));
				
			/* Draw Client Border */
			using(GraphicsPath gp = new GraphicsPath())
			{
				/* Apply the selected shape */
				ButtonDrawing.AddRect(gp, mnCornerFactor, meShape, rectOuter);
				// SmoothingMode stays HighQuality on g after this method returns.
				g.SmoothingMode = SmoothingMode.HighQuality;
				
				/* Draw Outline */
				using(Pen pen = new Pen(mHeaderOutterBorderColor)) g.DrawPath(pen, gp);
			}
			using(GraphicsPath gp = new GraphicsPath())
			{
				/* Apply the selected shape */
				ButtonDrawing.AddRect(gp, mnCornerFactor, meShape, rectInner);

				ButtonDrawing.AssignTransformForShape(gp, meShape,rectInner);

				g.SmoothingMode = SmoothingMode.HighQuality;

				/* Draw Outline */
				using(Pen pen = new Pen(mHeaderInnerBorderColor)) g.DrawPath(pen, gp);
			}
		}
		/// <summary>
		/// Builds the header bitmap only when the cache is empty, then composites it at mrectNC's
		/// top-left and draws the title and close button fresh on every call.
		/// </summary>
		private void DrawHeader(Graphics g)
		{
			/* If the header does not exist any longer, we need to regenerate the header */
			if(m_bmpHeader == null)
			{
				/* Calculate the Area for the header */
				Rectangle rectHeaderToDisplay = new Rectangle
					(
					mrectNC.X, mrectNC.Y,
						mrectNC.Width, mnHeaderHeight);

				/* Create a NEW buffer off the old */
				this.m_bmpHeader = new Bitmap
					(
					rectHeaderToDisplay.Width,
					rectHeaderToDisplay.Height
					);

				/* Define Rectangle For Buffer */
				Rectangle rectBuffer = new Rectangle
					(
					0, -1, // so there is no border on top when painting the overlay for aero form
					m_bmpHeader.Width, m_bmpHeader.Height + 1
					);
				Rectangle rectBufferInner = new Rectangle
					(
					DEFAULT_BORDER_WIDTH, 
					DEFAULT_BORDER_WIDTH,
					m_bmpHeader.Width - (DEFAULT_BORDER_WIDTH * 2), 
					m_bmpHeader.Height - (DEFAULT_BORDER_WIDTH * 2)
					);

				/* Draw to new buffer instead of old buffer Use New Rectangles */
				using(Graphics gHeader = Graphics.FromImage(m_bmpHeader))
				{
					/* Draw the Header Panel */
					using(GraphicsPath gp = new GraphicsPath())
					{
						// The corner factor is 0 for a Square header shape, else
						// mnHeaderCornerFactor. The path is built in rectBuffer, one row taller
						// and starting at y = -1. Warp then maps it onto the band from Height-10
						// to Height+1; with equal top and bottom widths this is a vertical
						// squeeze, so a 64-row bitmap gets its shape in rows 54 to 65.
						ButtonDrawing.AddRect
							(
							gp, 
							meHeaderShape == ButtonShape.Square ? 0 : mnHeaderCornerFactor, 
							meShape /* parent control shape sets the shape of the header */, 
							rectBuffer
							);

						/* Warp the header path into perspective */
						gp.Warp
							(
							new PointF[]
							{ 
								new PointF(0, this.m_bmpHeader.Height - 10),
								new PointF(m_bmpHeader.Width, m_bmpHeader.Height - 10),
								new PointF(0, m_bmpHeader.Height + 1), // so there is no border on top when painting the overlay for aero form
								new PointF(m_bmpHeader.Width, m_bmpHeader.Height + 1),
							},
							new RectangleF(rectBuffer.X, rectBuffer.Y, rectBuffer.Width, rectBuffer.Height),
							new System.Drawing.Drawing2D.Matrix(),
							WarpMode.Perspective, 
							0.0f
							);

						// The shape transform is applied after the warp, to the already squeezed
						// path, with rectBuffer as reference.
						ButtonDrawing.AssignTransformForShape(gp, meShape, rectBuffer);

						// The gradient spans the path bounds at 145 degrees, from 160-alpha white
						// to the header back color.
						using(LinearGradientBrush lgb = new LinearGradientBrush
							(
							gp.GetBounds(), Color.FromArgb(160, Color.White), mHeaderBackColor, 145,
							false))
						{
							gHeader.SmoothingMode = SmoothingMode.HighQuality;
							gHeader.FillPath(lgb, gp);
						}
					}
				}
			}

			/* We should only have to generate the transparency areas once, (unused buffers are preserved for performance)*/
			g.CompositingMode = CompositingMode.SourceOver;
			g.DrawImage(this.m_bmpHeader, mrectNC.X, mrectNC.Y);
			// SourceOver blends the bitmap's transparent parts with the border already drawn.
			// SourceCopy is then left on g for the text, close button and corner patches that
			// follow. The title is laid out over all of mrectNC, not just the header height.
			g.CompositingMode = CompositingMode.SourceCopy;

			/* Draw Title Text */
			this.DrawText(g, mrectNC);

			/* Ellpsing Close Button for rounded Appearance */
			if(this.m_bCloseButton)
				this.DrawCloseButton(g, mrectNC);
		}
		/// <summary>
		/// Disposes and clears the cached header so the next DrawHeader rebuilds it; does nothing
		/// when the cache is already empty.
		/// </summary>
		private void DestroyHeaderBuffer()
		{
			if(this.m_bmpHeader != null)
			{
				this.m_bmpHeader.Dispose();
				this.m_bmpHeader = null;
			}
		}
		protected virtual void DrawCloseButton(Graphics g, Rectangle rectangle)
		{
			// A 17x17 square 2 pixels in from the right and top of the given rectangle; for
			// example a Right of 387 gives (368, 2, 17, 17). It is stored for the WM_NCLBUTTONDOWN
			// hit test.
			m_CloseButtonRect = new Rectangle(rectangle.Right - 2 - 17, rectangle.Top + 2, 17, 17);

			/* Draw a rounded rectangle */
			using(GraphicsPath gp = new ButtonPath(0, m_CloseButtonRect))
			{
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.FillPath(new SolidBrush(this.HeaderOuterBorderColor), gp);
			}
		}
		/// <summary>
		/// Maps mTextAlign onto StringFormat: Top, Middle and Bottom set LineAlignment to Near,
		/// Center and Far, and Left, Center and Right set Alignment the same way. With TextShadow,
		/// a 60-alpha copy is drawn first, 2 pixels right and 1 up, before the full-color title.
		/// Text uses FormSkin.FormPanelTextSecondaryFont, not Font.
		/// </summary>
		protected virtual void DrawText(Graphics g, Rectangle rectangle)
		{
			StringFormat	strFormat = null;;
			strFormat = StringFormat.GenericTypographic;

			/* Unfortunateby text anti aliasing and shadow do not mix, so we have to ifsolate */
			if(mbTextShadow)
			{
				switch(mTextAlign)
				{
					case ContentAlignment.BottomCenter:
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Center;
						break;
					case ContentAlignment.BottomLeft:				
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Near;
						break;
					case ContentAlignment.BottomRight:				
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Far;				
						break;
					case ContentAlignment.MiddleCenter:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Center;				
						break;
					case ContentAlignment.MiddleLeft:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Near;				
						break;
					case ContentAlignment.MiddleRight:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Far;				
						break;
					case ContentAlignment.TopCenter:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Center;				
						break;
					case ContentAlignment.TopLeft:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Near;			
						break;
					case ContentAlignment.TopRight:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Far;				
						break;
				}

				/* Draw a Backround Shadow */
				g.DrawString((mstrText != null ? mstrText : ""), 
					FormSkin.FormPanelTextSecondaryFont, 
					new SolidBrush(Color.FromArgb(60, this.HeaderForeColor)), 
					new Rectangle(rectangle.Left + 2, rectangle.Top - 1, rectangle.Width + 2, rectangle.Height - 1), strFormat);

				// The same alignment is set again before the full-color pass.
				switch(mTextAlign)
				{
					case ContentAlignment.BottomCenter:
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Center;
						break;
					case ContentAlignment.BottomLeft:				
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Near;
						break;
					case ContentAlignment.BottomRight:				
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Far;				
						break;
					case ContentAlignment.MiddleCenter:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Center;				
						break;
					case ContentAlignment.MiddleLeft:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Near;				
						break;
					case ContentAlignment.MiddleRight:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Far;				
						break;
					case ContentAlignment.TopCenter:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Center;				
						break;
					case ContentAlignment.TopLeft:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Near;			
						break;
					case ContentAlignment.TopRight:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Far;				
						break;
				}

				/* Draw the Title */
				g.DrawString((mstrText != null ? mstrText : ""), 
					FormSkin.FormPanelTextSecondaryFont, 
					new SolidBrush(this.HeaderForeColor), rectangle, strFormat);
			}
			else
			{
				// Without a shadow, the title is drawn in a single pass in the header fore color.
				switch(mTextAlign)
				{
					case ContentAlignment.BottomCenter:
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Center;
						break;
					case ContentAlignment.BottomLeft:				
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Near;
						break;
					case ContentAlignment.BottomRight:				
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Far;				
						break;
					case ContentAlignment.MiddleCenter:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Center;				
						break;
					case ContentAlignment.MiddleLeft:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Near;				
						break;
					case ContentAlignment.MiddleRight:				
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Far;				
						break;
					case ContentAlignment.TopCenter:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Center;				
						break;
					case ContentAlignment.TopLeft:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Near;			
						break;
					case ContentAlignment.TopRight:				
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Far;				
						break;
				}

				/* Draw the Title */
				using(Brush b = new SolidBrush(this.HeaderForeColor))
				{
					g.DrawString((mstrText != null ? mstrText : ""), FormSkin.FormPanelTextSecondaryFont, 
						b, rectangle, strFormat);
				}
			}

			/* Cleanup */
			strFormat	= null;
		}
		#endregion

		#region Utility Functions
		private void InvalidateNC()
		{
			// Before the window exists there is no frame to recalculate; reading Handle here would
			// create it in the middle of a resize, and Mono then keeps the size from before it.
			if (!this.IsHandleCreated)
				return;

			// SWP_FRAMECHANGED, with every move, size and owner z-order change suppressed, only
			// makes Windows resend WM_NCCALCSIZE.
			Win32.User.SetWindowPos(this.Handle, new IntPtr((int) Win32.ZOrder.HWND_TOP), 0, 0, 0, 0, 
				 (int) Win32.PosFlags.SWP_FRAMECHANGED |
				 (int) Win32.PosFlags.SWP_NOMOVE |
				 (int) Win32.PosFlags.SWP_NOSIZE | 
				 (int) Win32.PosFlags.SWP_NOOWNERZORDER | 
				 (int) Win32.PosFlags.SWP_SHOWWINDOW);
			
			// The client area is invalidated too, for the part inside the frame.
			this.Invalidate();
		}
		#endregion

		#region OnClosed Event
		/// <summary>
		/// Calls the OnClosed handlers with this panel as sender; with none attached nothing
		/// happens.
		/// </summary>
		internal void RaiseOnClosedEvent()
		{
			if(this.OnClosed != null) 
			{
				this.OnClosed(this);
			}
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The IsDisposed check makes repeat calls do nothing.
			if(!this.IsDisposed)
			{
				if( disposing )
				{
					if(this.components != null)
					{
						components.Dispose();
						components = null;
					}
				}
				
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// HeaderPanel
			// 
			this.Name = "HeaderPanel";
			this.Size = new System.Drawing.Size(392, 304);
		}
        #endregion


        /// <summary>
        /// These explicit interface members forward to Control.Height and Control.Visible.
        /// </summary>
        int IHeaderPanelControlViewProvider.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        bool IHeaderPanelControlViewProvider.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }
    }
}
