/*
 * Draws a panel as a bevelled outline with a gradient body, a drop shadow and a gradient header
 * strip that carries an optional image and a caption. On resize and on caption changes,
 * DrawBackGroundBuffer recomputes the cached rectangles and paths. It renders border, shadow and
 * header into an off-screen bitmap, copies that bitmap onto the control, and then repaints the
 * header through PaintNonClientArea. WndProc takes over several window messages. Window moves and
 * text changes send a WM_NCPAINT back through WndProc, which repaints only the header strip.
 * Numeric appearance properties are range-checked in their setters, and most setters only store a
 * value that the next rebuild picks up.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// The ISupportInitialize methods are empty, so designer BeginInit/EndInit pairs do not set
    /// mbInitializing and do not hold back refreshes.
    /// </summary>
    [Guid("94BA0E54-3253-4a36-9D79-DEC551CBEC90")]
	[DebuggerStepThrough]
	[ToolboxBitmap(typeof(PodBox),"PodBox.bmp")]
	[LicenseProvider(typeof(landeRexProvider))]
	public class PodBox : System.Windows.Forms.Panel, ISupportInitialize
	{
		/// <summary>
		/// Carries what a header paint hook receives: the Graphics, the rectangle that was clipped
		/// to, and the update region, which is null unless PaintNonClientArea got a region handle
		/// above 1. PaintNonClientArea disposes the Graphics right after OnNonClientAreaPaint
		/// returns, so a handler must not keep it.
		/// </summary>
		[DebuggerStepThrough]
		public class NonClientPaintEventArgs : EventArgs
		{
			Graphics moGraphics;
			Rectangle moBounds;
			Region moClipRegion;

			public NonClientPaintEventArgs(Graphics g,Rectangle bounds,Region clipRegion)
			{
				moGraphics = g;
				moBounds = bounds;
				moClipRegion = clipRegion;
			}

			public Rectangle Bounds
			{
				get
				{
					return moBounds;
				}
			}

			public Region ClipRegion
			{
				get
				{
					return moClipRegion;
				}
			}

			public Graphics Graphics
			{
				get
				{
					return moGraphics;
				}
			}
		}

		private enum PathType
		{
			Main = 1,
			Shadow = 2
		}

		/// <summary>
		/// Selects which corners GetPath cuts: all four, only the bottom pair, only the top pair,
		/// or none. The cuts are straight diagonals of TopCornerFactor or BottomCornerFactor
		/// pixels, not arcs.
		/// </summary>
		public enum ShapeConstants
		{
			RoundRectangle = 1,
			RoundBottom = 2,
			RoundTop = 3,
			Rectangle = 4
		}

		/// <summary>
		/// Each default/min/max group below is the range a property setter enforces; a value
		/// outside it throws ArgumentOutOfRangeException before anything is stored.
		/// </summary>
		private const int kDefaultShadowOffset = 4;
		private const int kMinShadowOffset = 0;
		private const int kMaxShadowOffset = 10;
		private const int kDefaultTextOffset = 2;
		private const int kMinTextOffset = 0;
		private const int kMaxTextOffset = 15;
		private const int kDefaultTopCornerFactor = 5;
		private const int kDefaultBottomCornerFactor = 10;
		private const int kMinCornerFactor = 1;
		private const int kMaxCornerFactor = 25;
		private const int kDefaultHeaderGradientHeight = 30;
		private const int kMinHeaderGradientHeight = 5;
		private const int kMaxHeaderGradientHeight = 50;

		private Color moBorderColor;
		private Color moBorderGradientInner;
		private Color moBorderGradientOuter;
		private int mnTopCornerFactor;
		private int mnBottomCornerFactor;
		private int mnShadowOffset;
		private ShapeConstants mnShape;
		private Bitmap moHeaderImage;
		private Font moHeaderFont;
		private Color moHeaderGradientColor;
		private Color moHeaderLineColor;
		private int mnHeaderGradientHeight;
		private Point moHeaderImagePosition;
		private bool mbHeaderVisible;
		private bool mbHeaderLineVisible;
		private int mnTextOffset;
		/// <summary>
		/// Geometry cached by DrawBackGroundBuffer and read by the Draw methods and message
		/// handlers; these stay empty or null until the handle exists and a resize or text change
		/// has rebuilt them.
		/// </summary>
		private Rectangle mrectNC;
		private Rectangle mrectClient;
		private Rectangle mrectPath;
		private GraphicsPath mpathMain;
		private GraphicsPath mpathShadow;
		private Rectangle mrectHeaderGradient;
		private Rectangle mrectCaption;
		/// <summary>
		/// Chooses the buffered branch in PaintNonClientArea; the constructor sets it only as its
		/// last step.
		/// </summary>
		private bool mbNonClientAreaDoubleBuffering;
		/// <summary>
		/// Raised for the length of the constructor, so the Refresh calls in setters and the
		/// handling in WmSetText are skipped while defaults are applied.
		/// </summary>
		private bool mbInitializing;
		private License moLicense;

		private Bitmap mbmpBackgroundTL;
		private Bitmap mbmpBackgroundTR;
		private Bitmap mbmpBackgroundBR;
		private Bitmap mbmpBackgroundBL;
		private Bitmap mbmpShadowBottomLeft;
		private Bitmap mbmpShadowBottom;
		private Bitmap mbmpShadowBottomRight;
		private Bitmap mbmpShadowRight;
		private Bitmap mbmpShadowTopRight;
	
		private System.ComponentModel.IContainer components = null;
		


		/// <summary>
		/// mbInitializing is raised first so setters that call Refresh stay quiet. Each numeric
		/// default passes through its validating setter, so every default constant must lie inside
		/// its own range. MinimumSize is set before Width and Height, so the 150 by 150 size is
		/// checked against it.
		/// </summary>
		public PodBox()
		{
			// Builds the license object directly from a fixed key string.
			this.moLicense = new landeRex("LICENSE-KEY-PLACEHOLDER");
			this.mbInitializing = true;
			InitializeComponent();
			// UserPaint and AllPaintingInWmPaint leave all drawing to this class. ResizeRedraw
			// invalidates the whole control on each resize, on top of the rebuild that OnResize
			// performs.
			SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer|ControlStyles.ResizeRedraw|ControlStyles.Selectable|ControlStyles.UserPaint,true);
			this.moBorderColor = SystemColors.ControlDark;
			this.moBorderGradientInner = SystemColors.ControlDarkDark;
			this.moBorderGradientOuter = SystemColors.ControlLightLight;
			this.moHeaderGradientColor = SystemColors.ButtonShadow;
			this.moHeaderLineColor = SystemColors.ControlDark;
			this.BackColor = SystemColors.Control;
			this.ForeColor = SystemColors.ControlDarkDark;
			this.moHeaderFont = new Font("Tahoma",9.75f,FontStyle.Bold,GraphicsUnit.Point,0);
			this.HeaderVisible = true;
			this.HeaderLineVisible = false;
			this.ShadowOffset = kDefaultShadowOffset;
			this.Shape = ShapeConstants.RoundRectangle;
			this.MinimumSize = new Size(100,25);
			this.HeaderImagePosition = new Point(2,2);
			this.HeaderGradientHeight = kDefaultHeaderGradientHeight;
			this.BottomCornerFactor = kDefaultBottomCornerFactor;
			this.TopCornerFactor = kDefaultTopCornerFactor;
			this.TextOffset = kDefaultTextOffset;
			this.Text = null;
			this.Width = 150;
			this.Height = 150;
			this.mbInitializing = false;
			this.mbNonClientAreaDoubleBuffering = true;
		}




		[DefaultValue(typeof(Color),"Control")]
		public new virtual Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}
		
		/// <summary>
		/// Stored only; the shadow outline picks it up the next time DrawBackGroundBuffer runs, for
		/// example on resize.
		/// </summary>
		[DefaultValue(typeof(Color),"ControlDark")]
		[Category("Appearance")]
		[Description("Border Color.")]
		public virtual Color BorderColor
		{
			get
			{
				return this.moBorderColor;
			}
			set
			{
				this.moBorderColor = value;
			}
		}

		/// <summary>
		/// Bottom colour of the body gradient and right end of the header gradient; it is also
		/// mixed into the client fill and into the strip under the outline.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Color),"ControlDarkDark")]
		[Description("Inside Border Gradient Color.")]
		public virtual Color BorderGradientColor1
		{
			get
			{
				return this.moBorderGradientInner;
			}
			set
			{
				this.moBorderGradientInner = value;
			}
		}

		/// <summary>
		/// Top colour of the body gradient, and the 40 percent share of the strip DrawShadow draws
		/// just below the outline.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Color),"ControlLightLight")]
		[Description("Outside Border Gradient Color.")]
		public virtual Color BorderGradientColor2
		{
			get
			{
				return this.moBorderGradientOuter;
			}
			set
			{
				this.moBorderGradientOuter = value;
			}
		}

		/// <summary>
		/// Pixel length of each bottom diagonal cut: 10 pulls the bottom edge in by 10 pixels at
		/// each end and lifts the side edges' lower ends by 10. The setter does not redraw.
		/// </summary>
		[DefaultValue(kDefaultBottomCornerFactor)]
		[Category("Appearance")]
		[Description("Bottom Corner Factor.")]
		public virtual int BottomCornerFactor
		{
			get
			{
				return this.mnBottomCornerFactor;
			}
			set
			{
				if(value < kMinCornerFactor || value > kMaxCornerFactor)
				{
					throw(
						new ArgumentOutOfRangeException(
							"BottomCornerFactor",value,
							"BottomCornerFactor must be between "+
							PodBox.kMinCornerFactor.ToString()+" and "+
							PodBox.kMaxCornerFactor.ToString()
						)
					);
				}
				this.mnBottomCornerFactor = value;
			}
		}

		[DefaultValue(typeof(Color),"ControlDarkDark")]
		public new virtual Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		[DefaultValue(typeof(Font),"Tahoma, 8.25pt")]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		
		/// <summary>
		/// Used for the caption in DrawHeader and measured by GetTextHeight; setting it does not
		/// redraw.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Font),"Tahoma, 9.75pt, style=Bold")]
		[Description("Header font")]
		public virtual Font HeaderFont
		{
			get
			{
				return this.moHeaderFont;
			}
			set
			{
				this.moHeaderFont = value;
			}
		}

		[DefaultValue(typeof(Color),"ButtonShadow")]
		[Description("Header Gradient Color.")]
		[Category("Appearance")]
		public virtual Color HeaderGradientColor
		{
			get
			{
				return this.moHeaderGradientColor;
			}
			set
			{
				this.moHeaderGradientColor = value;
			}
		}

		/// <summary>
		/// Height in pixels of the header strip: the gradient rectangle, the buffer
		/// PaintNonClientArea draws and the y of the header line all come from it.
		/// </summary>
		[DefaultValue(kDefaultHeaderGradientHeight)]
		[Description("Header gradient height.")]
		[Category("Appearance")]
		public virtual int HeaderGradientHeight
		{
			get
			{
				return this.mnHeaderGradientHeight;
			}
			set
			{
				if(value < kMinHeaderGradientHeight || value > kMaxHeaderGradientHeight)
				{
					throw(new ArgumentOutOfRangeException("HeaderGradientHeight",value,"HeaderGradientHeight must be between "+PodBox.kMinHeaderGradientHeight.ToString()+" and "+PodBox.kMaxHeaderGradientHeight.ToString()));
				}
				this.mnHeaderGradientHeight = value;
			}
		}
		
		/// <summary>
		/// Gates only the caption text in DrawHeader and the rebuild in OnTextChanged; the header
		/// gradient, image and line are drawn whatever its value.
		/// </summary>
		[Description("Header Visible.")]
		[Category("Appearance")]
		[DefaultValue(true)]
		public virtual bool HeaderVisible
		{
			get
			{
				return this.mbHeaderVisible;
			}
			set
			{
				this.mbHeaderVisible = value;
				if(!this.mbInitializing) this.Refresh();
			}
		}

		[DefaultValue(typeof(Color),"ControlDark")]
		[Description("Header Line Color.")]
		[Category("Appearance")]
		public virtual Color HeaderLineColor
		{
			get
			{
				return this.moHeaderLineColor;
			}
			set
			{
				this.moHeaderLineColor = value;
			}
		}

		/// <summary>
		/// When true, DrawHeader draws one line in HeaderLineColor at y = HeaderGradientHeight, the
		/// first row below the gradient.
		/// </summary>
		[DefaultValue(true)]
		[Description("Header Line Visible.")]
		[Category("Appearance")]
		public virtual bool HeaderLineVisible
		{
			get
			{
				return this.mbHeaderLineVisible;
			}
			set
			{
				this.mbHeaderLineVisible = value;
				if(!this.mbInitializing) this.Refresh();
			}
		}

		/// <summary>
		/// When drawn, the colour of its pixel (0,0) is keyed out as transparent, and while an
		/// image is set the caption starts 70 pixels further right.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue((string)null)]
		[Description("Image to display on the header.")]
		public virtual Bitmap HeaderImage
		{
			get
			{
				return this.moHeaderImage;
			}
			set
			{
				this.moHeaderImage = value;
				if(!this.mbInitializing) this.Refresh();
			}
		}

		[Category("Appearance")]
		[DefaultValue(typeof(Point),"2,2")]
		[Description("Image Position within the header.")]
		public virtual Point HeaderImagePosition
		{
			get
			{
				return this.moHeaderImagePosition;
			}
			set
			{
				this.moHeaderImagePosition = value;
			}
		}

		/// <summary>
		/// The 100 by 25 floor equals the value the constructor assigns, so that assignment passes;
		/// any smaller width or height throws.
		/// </summary>
		[DefaultValue(typeof(Size),"100,25")]
		public override Size MinimumSize
		{
			get
			{
				return base.MinimumSize;
			}
			set
			{
				if(value.Width < 100 || value.Height < 25)
				{
					throw(new ArgumentOutOfRangeException("MinimumSize","Width must be >= 100 and Height must be >= 25"));
				}
				base.MinimumSize = value;
			}
		}

		/// <summary>
		/// Pixels kept on the right and bottom for the shadow, and 0 makes DrawShadow draw nothing.
		/// With 4 on a 150-wide control, the main outline spans x 0 to 142 and the shadow path x 0
		/// to 146.
		/// </summary>
		[Description("Shadow Width.")]
		[Category("Appearance")]
		[DefaultValue(kDefaultShadowOffset)]
		public virtual int ShadowOffset
		{
			get
			{
				return this.mnShadowOffset;
			}
			set
			{
				if(value < kMinShadowOffset || value > kMaxShadowOffset)
				{
					throw(new ArgumentOutOfRangeException("ShadowOffset",value,"ShadowOffset must be between "+PodBox.kMinShadowOffset.ToString()+" and "+PodBox.kMaxShadowOffset.ToString()));
				}
				this.mnShadowOffset = value;
			}
		}

		/// <summary>
		/// Read by GetPath on each rebuild; setting it does not redraw.
		/// </summary>
		[DefaultValue(ShapeConstants.RoundRectangle)]
		[Category("Appearance")]
		[Description("Shape of the control")]
		public virtual ShapeConstants Shape
		{
			get
			{
				return this.mnShape;
			}
			set
			{
				this.mnShape = value;
			}
		}

		/// <summary>
		/// Range-checked like the others; the setter only stores the value.
		/// </summary>
		[DefaultValue(kDefaultTextOffset)]
		[Description("Amount to offset the text from the image or top.")]
		[Category("Appearance")]
		public virtual int TextOffset
		{
			get
			{
				return this.mnTextOffset;
			}
			set
			{
				if(value < kMinTextOffset || value > kMaxTextOffset)
				{
					throw(new ArgumentOutOfRangeException("TextOffset",value,"TextOffset must be between "+PodBox.kMinTextOffset.ToString()+" and "+PodBox.kMaxTextOffset.ToString()));
				}
				this.mnTextOffset = value;
			}
		}

		/// <summary>
		/// Also where DrawShadow starts its right-hand wash, so that wash does not reach above the
		/// top corner cut.
		/// </summary>
		[DefaultValue(kDefaultTopCornerFactor)]
		[Description("Top Corner Factor.")]
		[Category("Appearance")]
		public virtual int TopCornerFactor
		{
			get
			{
				return this.mnTopCornerFactor;
			}
			set
			{
				if(value < kMinCornerFactor || value > kMaxCornerFactor)
				{
					throw(
						new ArgumentOutOfRangeException(
							"TopCornerFactor",
							value,
                            "TopCornerFactor must be between " + PodBox.kMinCornerFactor.ToString() + 
                            " and " + PodBox.kMaxCornerFactor.ToString()
						)
					);
				}
				this.mnTopCornerFactor = value;
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>
		/// Hook for a derived class to supply the client rectangle that DrawBackGroundBuffer fills.
		/// The base leaves bounds empty, so nothing is filled unless a derived class overrides it.
		/// </summary>
		protected virtual void OnNonClientAreaCalcSize(ref Rectangle bounds,bool update)
		{
		}

		/// <summary>
		/// Hit-test hook given a client point; WmNCHitTest reports any answer other than 1 as 2.
		/// </summary>
		protected virtual int OnNonClientAreaHitTest(Point ptClient)
		{
			return 1;
		}

		/// <summary>
		/// Runs after DrawHeader on each header repaint, with the same Graphics and clip.
		/// </summary>
		protected virtual void OnNonClientAreaPaint(PodBox.NonClientPaintEventArgs e)
		{
		}

		/// <summary>
		/// Overridden without calling the base, so no base handling runs when the parent's
		/// BackColor changes.
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
		}

		/// <summary>
		/// Outside a running message loop, for example before Application.Run, message 0x001A is
		/// pushed through WndProc, whose default branch hands it to the base. Reading Handle
		/// creates the window handle if there is none yet.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if(!Application.MessageLoop)
			{
				Message mSettingChange = Message.Create(this.Handle,0x001A,IntPtr.Zero,IntPtr.Zero);
				this.WndProc(ref mSettingChange);
			}
		}

		/// <summary>
		/// The base runs first so Resize subscribers see the new size, then the whole drawing and
		/// header are rebuilt for it.
		/// </summary>
		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			this.DrawBackGroundBuffer(true);
		}

		/// <summary>
		/// With HeaderVisible false, a text change skips the rebuild here; WmSetText still repaints
		/// the header.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if(this.HeaderVisible)
			{
				this.DrawBackGroundBuffer(true);
			}
		}

		/// <summary>
		/// Seven messages are taken over and the rest go to the base. WM_ERASEBKGND and
		/// WM_NCCALCSIZE land in empty handlers, so the base never handles them and the background
		/// is not erased before painting. WM_SETTEXT, WM_WINDOWPOSCHANGED and WM_NCHITTEST reach
		/// the base inside their handlers; WM_NCPAINT and WM_NCACTIVATE do not.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case 0x0047: // WM_WINDOWPOSCHANGED
					this.WmWindowPosChanged(ref m);
					break;
				case 0x0014: // WM_ERASEBKGND
					this.WmEraseBkgnd(ref m);
					break;
				case 0x000C: // WM_SETTEXT
					this.WmSetText(ref m);
					break;
				case 0x0083: // WM_NCCALCSIZE
					this.WmNCCalcSize(ref m);
					break;
				case 0x0084: // WM_NCHITTEST
					this.WmNCHitTest(ref m);
					break;
				case 0x0085: // WM_NCPAINT
					this.WmNCPaint(ref m);
					break;
				case 0x0086: // WM_NCACTIVATE
					this.WmNCActivate(ref m);
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// Rebuilds the cached geometry and repaints the control in one pass. Border, shadow and
		/// header go into a 32bpp bitmap that is copied onto the control; the client fill follows,
		/// then, when bInvalidate is set, the header again. For 150 by 150 with ShadowOffset 4:
		/// mrectPath is (0,0,146,146), mrectCaption (2,0,142,25) and mrectHeaderGradient
		/// (0,0,146,30).
		/// </summary>
		private void DrawBackGroundBuffer(bool bInvalidate)
		{
			// Nothing is drawn or cached before the handle exists, so mpathMain stays null until
			// the first resize or text change after creation.
			if(this.IsHandleCreated)
			{
				Rectangle rectNC = this.ClientRectangle;
				// Moves the rectangle to the origin so every later coordinate is relative to the
				// control's top-left corner.
				rectNC.Offset(-rectNC.X,-rectNC.Y);
				if(rectNC.IsEmpty || !this.IsHandleCreated)
				{
					return;
				}
				this.mrectNC = rectNC;
				int nShadowOffset = this.ShadowOffset;
				this.mrectPath = new Rectangle(rectNC.Left,rectNC.Top,rectNC.Width - nShadowOffset,rectNC.Height - this.mnShadowOffset);
				// GetPath subtracts the shadow offset again inside mrectPath, so the main path
				// ends ShadowOffset pixels short of the shadow path built from the same rectangle
				// with offset 0; the shadow outline shows in that gap.
				this.mpathMain = this.GetPath(this.mrectPath,1,this.mnShadowOffset);
				this.mpathShadow = this.GetPath(this.mrectPath,1,0);
				this.mrectCaption = new Rectangle(rectNC.Left + 2,rectNC.Top,rectNC.Width - nShadowOffset - 4,25);
				this.mrectHeaderGradient = new Rectangle(rectNC.Left,rectNC.Top,rectNC.Width - nShadowOffset,this.HeaderGradientHeight);
				Bitmap image = new Bitmap(rectNC.Width,rectNC.Height,PixelFormat.Format32bppPArgb);
				Region region = new Region(rectNC);
				Graphics oBufferGraphics = Graphics.FromImage(image);
				oBufferGraphics.PageUnit = GraphicsUnit.Pixel;
				// Drawing into the buffer is clipped to the control, so the fill outside the
				// outline and the shadow are drawn too.
				oBufferGraphics.Clip = region;
				this.DrawBorder(oBufferGraphics);
				this.DrawShadow(oBufferGraphics);
				this.DrawHeader(oBufferGraphics);
				oBufferGraphics.Dispose();
				// In right-to-left layout the finished buffer is mirrored horizontally, so the
				// shadow and the header gradient land on the opposite side.
				bool bRightToLeft = (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes);
				if(bRightToLeft)
				{
					image.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
				Graphics oTargetGraphics = this.CreateGraphics();
				oTargetGraphics.DrawImage(image,rectNC.Left,rectNC.Top,rectNC.Width,rectNC.Height);
				oTargetGraphics.Dispose();
				image.Dispose();
				// Reset to empty so only a derived OnNonClientAreaCalcSize can give the fill below
				// an area; the fill is clipped to it.
				this.mrectClient = Rectangle.Empty;
				this.OnNonClientAreaCalcSize(ref this.mrectClient,false);
				Graphics oClientGraphics = this.CreateGraphics();
				oClientGraphics.Clip = new Region(this.mrectClient);
				oClientGraphics.Clip.Exclude(this.mpathMain);
				oClientGraphics.Clip.Exclude(this.mrectHeaderGradient);
				this.DrawFillClient(oClientGraphics);
				oClientGraphics.Dispose();
				// An hRgn of 1 is not above 1, so PaintNonClientArea repaints the full width of
				// the header strip.
				if(bInvalidate)
				{
					Message mPaint = Message.Create(this.Handle,0x0085,(IntPtr)1,IntPtr.Zero);
					this.PaintNonClientArea(ref mPaint,(IntPtr)1,IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Paints three layers. First comes BackColor over everything outside the main outline (the
		/// cut corners and the shadow band), skipped when BackColor is fully transparent. Next is
		/// the shadow outline in BorderColor. Last, the main outline is filled with a vertical
		/// gradient from BorderGradientColor2 at the top to BorderGradientColor1 at the bottom,
		/// covering whatever of that outline lies inside it.
		/// </summary>
		private void DrawBorder(Graphics oGraphics)
		{
			if(this.BackColor.A != 0 && this.IsHandleCreated)
			{
				Region oReg1 = new Region(this.mrectNC);
				oReg1.Exclude(this.mpathMain);
				using (SolidBrush oBrush = new SolidBrush(this.BackColor))
				{
					oGraphics.FillRegion(oBrush,oReg1);
				}
			}
			using (Pen oPen = new Pen(this.moBorderColor))
			{
				oGraphics.DrawPath(oPen,this.mpathShadow);
			}
			using (LinearGradientBrush oBrush2 = new LinearGradientBrush(this.mrectPath,this.BorderGradientColor2,this.BorderGradientColor1,LinearGradientMode.Vertical))
			{
				oGraphics.FillPath(oBrush2,this.mpathMain);
			}
		}

		/// <summary>
		/// Fills the Graphics' clip with an opaque mix of roughly 30 percent BackColor and the rest
		/// BorderGradientColor1.
		/// </summary>
		private void DrawFillClient(Graphics oGraphics)
		{
			Color oDitheredColor = this.GetDitheredColor(this.BackColor,this.BorderGradientColor1,0.3f);
			using (SolidBrush oBrush = new SolidBrush(oDitheredColor))
			{
				oGraphics.FillRegion(oBrush,oGraphics.Clip);
			}
		}

		/// <summary>
		/// Draws the header in up to four parts. The gradient and the header line go onto
		/// oGraphics. The image and caption go onto a fresh Graphics for the control itself, so
		/// they reach the screen even when oGraphics is an off-screen buffer.
		/// </summary>
		private void DrawHeader(Graphics oGraphics)
		{
			Region oHeaderRegion;
			oHeaderRegion = new Region(this.mrectHeaderGradient);
			oHeaderRegion.Intersect(this.mpathMain);
			oGraphics.Clip.Exclude(oHeaderRegion);
			// HeaderGradientColor at the left edge blends to BorderGradientColor1 at the right,
			// filled only where the header rectangle overlaps the main outline.
			using (LinearGradientBrush oBrush = new LinearGradientBrush(this.mrectHeaderGradient,this.HeaderGradientColor,this.BorderGradientColor1,LinearGradientMode.Horizontal))
			{
				oGraphics.FillRegion(oBrush,oHeaderRegion);
			}
				
			if(this.HeaderImage != null)
			{
				ImageAttributes oImageAttributes = new ImageAttributes();
				// Keys out the image's top-left pixel colour, so that colour is drawn transparent
				// wherever it appears in the image.
				oImageAttributes.SetColorKey(Color.FromArgb(this.HeaderImage.GetPixel(0,0).ToArgb()),Color.FromArgb(this.HeaderImage.GetPixel(0,0).ToArgb()));
				// For a control at Location (20,10), the default position (2,2) and mrectNC at the
				// origin, the image is drawn at (22,12) on the control's own surface.
				Point oImageOffsetPoints = new Point(this.Location.X + this.mrectNC.Left + this.HeaderImagePosition.X,this.Location.Y + this.mrectNC.Top + this.HeaderImagePosition.Y);
				bool bRightToLeft = (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes);
				if(bRightToLeft)
				{
					oImageOffsetPoints = new Point(oImageOffsetPoints.X + this.HeaderImage.Width,oImageOffsetPoints.Y);
				}
				using (Graphics oImageGraphics = base.CreateGraphics())
				{
					oImageGraphics.DrawImage(this.HeaderImage,new Rectangle(oImageOffsetPoints,new Size(this.HeaderImage.Width,this.HeaderImage.Height)),0,0,this.HeaderImage.Width,this.HeaderImage.Height,GraphicsUnit.Pixel,oImageAttributes);
				}
			}
			if(this.HeaderLineVisible)
			{
				using (Pen oPen = new Pen(this.HeaderLineColor))
				{
					oGraphics.DrawLine(oPen,this.mrectHeaderGradient.X,this.mrectHeaderGradient.Y + this.HeaderGradientHeight,this.mrectHeaderGradient.X + this.mrectHeaderGradient.Width - 1,this.mrectHeaderGradient.Y + this.HeaderGradientHeight);
				}
			}
			if(this.HeaderVisible && !this.mrectCaption.IsEmpty)
			{
				Rectangle oRect1 = this.mrectCaption;
				if(this.HeaderImage != null)
				{
					// A fixed 70-pixel gap is left for the image, whatever its width; for the
					// 142-wide caption of a 150 control the text starts at x 72 with width 72.
					oRect1.X = oRect1.X + 70;
					oRect1.Width = oRect1.Width - 70;
				}

				using (Graphics oTextOnlyGraphics = base.CreateGraphics())
				{
					StringFormat oStringFormat = new StringFormat();
					oStringFormat.Alignment = StringAlignment.Near;
					// Single-line near alignment, centred vertically in the 25-pixel caption band.
					oStringFormat.LineAlignment = StringAlignment.Center;
					Brush oTxtBrush = new SolidBrush(this.ForeColor);

					oTextOnlyGraphics.DrawString(this.Text,this.HeaderFont,oTxtBrush,oRect1,oStringFormat);
				}
			}
		}
		
		/// <summary>
		/// Builds the shadow from translucent black layers: a band ShadowOffset pixels tall under
		/// the path, a horizontal wash over the path below the top corner cut, then three polygons
		/// along the bottom edge. With a 150 control and offset 4, the band is (0,146,146,4) and
		/// the wash is (0,5,146,141).
		/// </summary>
		private void DrawShadow(Graphics oGraphics)
		{
			if(this.mnShadowOffset > 0)
			{
				LinearGradientBrush oBrush1;
				Rectangle oRect = new Rectangle(this.mrectPath.Left,this.mrectPath.Bottom,this.mrectPath.Width,this.ShadowOffset);
				oBrush1 = new LinearGradientBrush(oRect,Color.Black,Color.Transparent,LinearGradientMode.Vertical);
				// GDI+ refuses Clamp on a linear gradient; the brush covers exactly the filled
				// rectangle, so the wrap mode never shows.
				oBrush1.WrapMode = WrapMode.TileFlipXY;
				// InterpolationColors replaces the brush's two end colours, so the band darkens
				// downward and the wash darkens to the right, following GetColorBlend's alpha
				// stops.
				oBrush1.InterpolationColors = this.GetColorBlend();
				oGraphics.FillRectangle(oBrush1,oRect);
				oRect = new Rectangle(this.mrectPath.Left,this.mrectPath.Top + this.TopCornerFactor,this.mrectPath.Width,this.mrectPath.Height - this.TopCornerFactor);
				LinearGradientBrush oBrush2 = new LinearGradientBrush(oRect,Color.Black,Color.Transparent,LinearGradientMode.Horizontal);
				oBrush2.WrapMode = WrapMode.TileFlipXY;
				oBrush2.InterpolationColors = this.GetColorBlend();
				oGraphics.FillRectangle(oBrush2,oRect);
				// Takes 40 percent BorderGradientColor2 and 60 percent BorderGradientColor1; with
				// 255 and 0 in a channel the result is 102.
				Color oColor = this.GetDitheredColor(this.BorderGradientColor2,this.BorderGradientColor1,0.4f);
				SolidBrush oBrush3;
				using(oBrush3 = new SolidBrush(oColor))
				{
					// A strip with a slanted left end, running from x Left+10 to the right end
					// across rows Bottom+1 to Bottom+4.
					oGraphics.FillPolygon(oBrush3,
						new Point[]{new Point(this.mrectPath.Left + 10,this.mrectPath.Bottom + 1),new Point(this.mrectPath.Left + 15,this.mrectPath.Bottom + 4),new Point(this.mrectPath.Left + this.mrectPath.Width - 1,this.mrectPath.Bottom + 4),new Point(this.mrectPath.Left + this.mrectPath.Width - 1,this.mrectPath.Bottom + 1)});
				}
				// Alpha 50 black is used for both polygons below; they overlap on rows Bottom+3 to
				// Bottom+5, so those rows come out darker.
				using(oBrush3 = new SolidBrush(Color.FromArgb(50,0,0,0)))
				{
					oGraphics.FillPolygon(oBrush3,
						new Point[]{new Point(this.mrectPath.Left + this.mrectPath.Width - 1,this.mrectPath.Bottom + 3),new Point(this.mrectPath.Left + 15,this.mrectPath.Bottom + 3),new Point(this.mrectPath.Left + 10,this.mrectPath.Bottom + 7),new Point(this.mrectPath.Left + this.mrectPath.Width - 1,this.mrectPath.Bottom + 7)});
					oGraphics.FillPolygon(oBrush3,
						new Point[]{new Point(this.mrectPath.Left + this.mrectPath.Width - 1,this.mrectPath.Bottom + 1),new Point(this.mrectPath.Left + 10,this.mrectPath.Bottom + 1),new Point(this.mrectPath.Left + 5,this.mrectPath.Bottom + 5),new Point(this.mrectPath.Left + this.mrectPath.Width - 1,this.mrectPath.Bottom + 5)});
				}
			}
		}

		/// <summary>
		/// Repaints only the header strip, and returns early until DrawBackGroundBuffer has built
		/// mpathMain and mrectNC. An hRgn above 1 is read as a region handle whose bounds narrow
		/// the clip; 0 or 1 repaints the full strip. OnNonClientAreaPaint runs after DrawHeader on
		/// the same Graphics. A nonzero hExternalDC receives the result; otherwise the control
		/// does.
		/// </summary>
		private void PaintNonClientArea(ref Message msg,IntPtr hRgn,IntPtr hExternalDC)
		{
			if(this.mpathMain == null || this.mrectNC.IsEmpty)
			{
				return;
			}
			if(this.mbNonClientAreaDoubleBuffering)
			{
				// The buffer holds only the header: control width by HeaderGradientHeight, for
				// example 146 by 30 for a 150 control with offset 4.
				Bitmap image = new Bitmap(this.mrectNC.Width,this.HeaderGradientHeight,PixelFormat.Format32bppPArgb);
				Graphics oBufferGraphics = Graphics.FromImage(image);
				Rectangle rectClip;
				Region oRegion = null;
				if(hRgn.ToInt32() > 1)
				{
					oRegion = Region.FromHrgn(hRgn);
					oRegion.Transform(oBufferGraphics.Transform);
					Rectangle rectRegion = Rectangle.Round(oRegion.GetBounds(oBufferGraphics));
					// The region's bounds are cut to the header band; anything outside it is
					// dropped.
					rectClip = Rectangle.Intersect(rectRegion,new Rectangle(this.mrectNC.X,0,this.mrectNC.Width,this.HeaderGradientHeight));
				}
				else
				{
					rectClip = new Rectangle(this.mrectNC.X,0,this.mrectNC.Width,this.HeaderGradientHeight);
				}
				oBufferGraphics.SetClip(rectClip,CombineMode.Replace);
				this.DrawHeader(oBufferGraphics);
				this.OnNonClientAreaPaint(new PodBox.NonClientPaintEventArgs(oBufferGraphics,rectClip,oRegion));
				oBufferGraphics.Dispose();
				// Copies buffer rows 0 to HeaderGradientHeight - 1 onto the same rows of the
				// target.
				Rectangle rectTarget = new Rectangle(0,0,this.Width,this.HeaderGradientHeight);
				Graphics oTargetGraphics;
				if(hExternalDC.ToInt32() != 0)
				{
					oTargetGraphics = Graphics.FromHdc(hExternalDC);
				}
				else
				{
					oTargetGraphics = this.CreateGraphics();
				}
				oTargetGraphics.DrawImage(image,rectTarget,rectTarget.X,rectTarget.Y,rectTarget.Width,rectTarget.Height,GraphicsUnit.Pixel);
				oTargetGraphics.Dispose();
				// DrawHeader puts the image and caption straight onto the control, where the
				// buffer just copied covers them, so they are drawn once more on top.
				using(Graphics oScratchGraphics = Graphics.FromImage(image))
				{
					oScratchGraphics.SetClip(rectClip,CombineMode.Replace);
					this.DrawHeader(oScratchGraphics);
				}
				image.Dispose();
			}
			else
			{
				// Unbuffered path: draws straight to the target with no clip set, and the hook
				// receives ClientRectangle as its bounds.
				Graphics oGraphics;
				if(hExternalDC.ToInt32() != 0)
				{
					oGraphics = Graphics.FromHdc(hExternalDC);
				}
				else
				{
					oGraphics = this.CreateGraphics();
				}
				Region oRegion = null;
				if(hRgn.ToInt32() > 1)
				{
					oRegion = Region.FromHrgn(hRgn);
					oRegion.Transform(oGraphics.Transform);
				}
				this.DrawHeader(oGraphics);
				this.OnNonClientAreaPaint(new PodBox.NonClientPaintEventArgs(oGraphics,this.ClientRectangle,oRegion));
				oGraphics.Dispose();
			}
		}

		/// <summary>
		/// Builds two header corner bitmaps from three-segment paths. Convert.ToInt32 rounds halves
		/// to even, so with the defaults (top factor 5, height 30) the halves are 15 and 2. The
		/// top-left points are then (0,30), (2,15), (13,2), (5,0) on a 5 by 30 bitmap, once
		/// mrectHeaderGradient holds its 30-pixel height.
		/// </summary>
		private void CreateBackgroundImages()
		{
			Point[] oPoints = new Point[4];
			Point[] oPoints2 = new Point[4];
			int nDimHeight = Convert.ToInt32((float)this.HeaderGradientHeight / (float)2);
			int nDimwidth = Convert.ToInt32((float)this.TopCornerFactor / 2);
			oPoints[0] = new Point(0,this.mrectHeaderGradient.Height);
			oPoints[1] = new Point(nDimwidth,nDimHeight);
			oPoints[2] = new Point(nDimHeight - nDimwidth,nDimwidth);
			oPoints[3] = new Point(this.TopCornerFactor,0);
			GraphicsPath oPath = new GraphicsPath();
			oPath.AddLine(oPoints[0],oPoints[1]);
			oPath.AddLine(oPoints[1],oPoints[2]);
			oPath.AddLine(oPoints[2],oPoints[3]);
			this.mbmpBackgroundTL = new Bitmap(this.TopCornerFactor,this.HeaderGradientHeight,PixelFormat.Format32bppPArgb);
			Graphics oGraphicsTL = Graphics.FromImage(this.mbmpBackgroundTL);
			oGraphicsTL.PageUnit = GraphicsUnit.Pixel;
			SolidBrush oBrush1 = new SolidBrush(Color.Transparent);
			// The path is filled with a fully transparent brush, and MakeTransparent with no
			// argument then keys out the colour of the bitmap's bottom-left pixel.
			oGraphicsTL.FillPath(oBrush1,oPath);
			oBrush1.Dispose();
			this.mbmpBackgroundTL.MakeTransparent();
			// Points for the top-right piece, one row taller: with the defaults (5,0), (13,2),
			// (2,17), (0,31) on a 5 by 31 bitmap.
			oPoints2[0] = new Point(this.TopCornerFactor,0);
			oPoints2[1] = new Point(nDimHeight - 2,nDimwidth);
			oPoints2[2] = new Point(nDimwidth,nDimHeight + 2);
			oPoints2[3] = new Point(0,this.mrectHeaderGradient.Height + 1);
			GraphicsPath oPath2 = new GraphicsPath();
			oPath2.AddLine(oPoints2[0],oPoints2[1]);
			oPath2.AddLine(oPoints2[1],oPoints2[2]);
			oPath2.AddLine(oPoints2[2],oPoints2[3]);
			this.mbmpBackgroundTR = new Bitmap(this.TopCornerFactor,this.mrectHeaderGradient.Height + 1,PixelFormat.Format32bppPArgb);
			Graphics oGraphicsTR = Graphics.FromImage(this.mbmpBackgroundTR);
			SolidBrush oBrush2 = new SolidBrush(Color.Transparent);
			oGraphicsTR.FillPath(oBrush2,oPath2);
			oBrush2.Dispose();
			this.mbmpBackgroundTR.MakeTransparent();
		}

		/// <summary>
		/// Renders shadow pieces through scratch 24bpp bitmaps. Each is filled black, shapes and
		/// gradients are painted over it, and the cut-out is cloned to 32bpp premultiplied ARGB
		/// with black keyed to transparent. The bottom corner pieces get a horizontal gradient
		/// along one edge; the right strip is 10 wide and as tall as the client height minus the
		/// offset plus one. Nothing is built when ShadowOffset is 0.
		/// </summary>
		private void CreateShadowImages()
		{
			if(this.ShadowOffset > 0)
			{
				int nShadowOffset = this.ShadowOffset;
				int nBottomCornerFactor = 5;
				Point[] oPoints = new Point[5];
				oPoints[0] = new Point(0,0);
				oPoints[1] = new Point(0,nShadowOffset - 4);
				oPoints[2] = new Point(15,nShadowOffset);
				oPoints[3] = new Point(15 + nBottomCornerFactor,nShadowOffset + nBottomCornerFactor);
				oPoints[4] = new Point(0,0);
				GraphicsPath oPath = new GraphicsPath();
				oPath.AddLines(oPoints);
				// The scratch bitmap is 8 times the offset wide and twice as tall; the Clone below
				// takes its top-left corner.
				Bitmap image = new Bitmap(nShadowOffset * 8,nShadowOffset * 2,PixelFormat.Format24bppRgb);
				Graphics oGraphicsLeft = Graphics.FromImage(image);
				oGraphicsLeft.PageUnit = GraphicsUnit.Pixel;
				oGraphicsLeft.FillRectangle(Brushes.Black,0,0,image.Width,image.Height);
				oGraphicsLeft.FillPath(Brushes.White,oPath);
				this.mbmpShadowBottomLeft = image.Clone(new Rectangle(0,0,15 + nBottomCornerFactor,nShadowOffset + nBottomCornerFactor),PixelFormat.Format32bppPArgb);
				this.mbmpShadowBottomLeft.MakeTransparent(Color.Black);
				image.Dispose();
				oPoints[0] = new Point(0,0);
				oPoints[1] = new Point(nBottomCornerFactor,nShadowOffset + nBottomCornerFactor);
				oPoints[2] = new Point(10,nShadowOffset);
				oPoints[3] = new Point(10,nShadowOffset - 4);
				oPoints[4] = new Point(0,0);
				oPath = new GraphicsPath();
				oPath.AddLines(oPoints);
				image = new Bitmap(nShadowOffset * 8,nShadowOffset * 2,PixelFormat.Format24bppRgb);
				Graphics oGraphicsRight = Graphics.FromImage(image);
				oGraphicsRight.PageUnit = GraphicsUnit.Pixel;
				oGraphicsRight.FillRectangle(Brushes.Black,0,0,image.Width,image.Height);
				oGraphicsRight.FillPath(Brushes.White,oPath);
				this.mbmpShadowBottomRight = image.Clone(new Rectangle(0,0,15 + nBottomCornerFactor,nShadowOffset + nBottomCornerFactor),PixelFormat.Format32bppPArgb);
				this.mbmpShadowBottomRight.MakeTransparent(Color.Black);
				image.Dispose();
				Graphics oGraphics1 = Graphics.FromImage(this.mbmpShadowBottomRight);
				LinearGradientBrush oBrush1 = new LinearGradientBrush(new Rectangle(this.mbmpShadowBottomRight.Width - nShadowOffset,0,nShadowOffset,this.mbmpShadowBottomRight.Height - nShadowOffset + 1),Color.Black,Color.Transparent,LinearGradientMode.Horizontal);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(1f,1f);
				oGraphics1.FillRectangle(oBrush1,this.mbmpShadowBottomRight.Width - nShadowOffset,0,nShadowOffset,this.mbmpShadowBottomRight.Height - nShadowOffset + 1);
				oGraphics1.Dispose();
				Graphics oGraphics2 = Graphics.FromImage(this.mbmpShadowBottomLeft);
				oBrush1 = new LinearGradientBrush(new Rectangle(0,0,nShadowOffset,this.mbmpShadowBottomLeft.Height - nShadowOffset + 1),Color.Black,Color.Transparent,LinearGradientMode.Horizontal);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(1f,1f);
				oGraphics2.FillRectangle(oBrush1,0,0,nShadowOffset,this.mbmpShadowBottomLeft.Height - nShadowOffset + 1);
				oGraphics2.Dispose();
				image = new Bitmap(10,nShadowOffset * 3,PixelFormat.Format24bppRgb);
				Graphics oGraphics3 = Graphics.FromImage(image);
				oGraphics3.PageUnit = GraphicsUnit.Pixel;
				oGraphics3.FillRectangle(Brushes.Black,0,0,image.Width,image.Height);
				oBrush1 = new LinearGradientBrush(new Rectangle(4,nShadowOffset,2,nShadowOffset - 2),Color.Transparent,Color.White,LinearGradientMode.Vertical);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(0.5f,1.25f);
				oGraphics3.FillRectangle(oBrush1,4,nShadowOffset,2,nShadowOffset - 2);
				oBrush1 = new LinearGradientBrush(new Rectangle(6,nShadowOffset,nShadowOffset,2),Color.White,Color.White,LinearGradientMode.Vertical);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(1f,1f);
				oGraphics3.FillRectangle(oBrush1,6,nShadowOffset,nShadowOffset,2);
				oBrush1 = new LinearGradientBrush(new Rectangle(6,nShadowOffset + nShadowOffset,nShadowOffset,2),Color.White,Color.Transparent,LinearGradientMode.Vertical);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(1f,1f);
				oGraphics3.FillRectangle(oBrush1,6,nShadowOffset + nShadowOffset,nShadowOffset,2);
				this.mbmpShadowRight = image.Clone(new Rectangle(0,0,10,this.ClientSize.Height - nShadowOffset + 1),PixelFormat.Format32bppPArgb);
				Color oColor = Color.FromArgb(50,this.mbmpShadowRight.GetPixel(0,0).R,this.mbmpShadowRight.GetPixel(0,0).G,this.mbmpShadowRight.GetPixel(0,0).B);
				TextureBrush oTextureBrush1 = new TextureBrush(this.mbmpShadowRight);
				oGraphics3 = Graphics.FromImage(this.mbmpShadowRight);
				oGraphics3.FillRectangle(oTextureBrush1,new Rectangle(0,0,10,this.ClientSize.Height - nShadowOffset + 1));
				oGraphics3.SmoothingMode = SmoothingMode.HighSpeed;
				Pen oPen = new Pen(oColor);
				oGraphics3.DrawLine(oPen,0,0,0,this.mbmpShadowRight.Height);
				oGraphics3.Dispose();
				Graphics oGraphics4 = Graphics.FromImage(this.mbmpShadowBottom);
				oTextureBrush1 = new TextureBrush(this.mbmpShadowBottom);
				oGraphics4.FillRectangle(oTextureBrush1,0,0,15 - 10,nShadowOffset + nBottomCornerFactor);
				image = new Bitmap(nShadowOffset,10,PixelFormat.Format24bppRgb);
				oGraphics3 = Graphics.FromImage(image);
				oGraphics3.PageUnit = GraphicsUnit.Pixel;
				oGraphics3.FillRectangle(Brushes.Black,0,0,image.Width,image.Height);
				oBrush1 = new LinearGradientBrush(new Rectangle(nShadowOffset,4,nShadowOffset - 2,2),Color.Transparent,Color.White,LinearGradientMode.Horizontal);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(0.5f,1.25f);
				oGraphics3.FillRectangle(oBrush1,nShadowOffset,4,nShadowOffset - 2,2);
				oBrush1 = new LinearGradientBrush(new Rectangle(nShadowOffset,6,2,nShadowOffset - 2),Color.White,Color.White,LinearGradientMode.Horizontal);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(1f,1f);
				oGraphics3.FillRectangle(oBrush1,nShadowOffset,6,2,nShadowOffset - 2);
				oBrush1 = new LinearGradientBrush(new Rectangle(nShadowOffset + 1,nShadowOffset + nShadowOffset - 2,nShadowOffset - 4,1),Color.White,Color.Transparent,LinearGradientMode.Horizontal);
				oBrush1.WrapMode = WrapMode.Clamp;
				oBrush1.InterpolationColors = this.GetColorBlend();
				oBrush1.SetSigmaBellShape(1f,1f);
				oGraphics3.FillRectangle(oBrush1,nShadowOffset + 1,nShadowOffset + nShadowOffset - 2,nShadowOffset - 4,1);
				image = image.Clone(new Rectangle(0,0,nShadowOffset,nShadowOffset + nShadowOffset),PixelFormat.Format32bppPArgb);
				oGraphics4.DrawImage(image,15 - nShadowOffset,0,nShadowOffset,nShadowOffset + nBottomCornerFactor);
				TextureBrush oTextureBrush2 = new TextureBrush(this.mbmpShadowRight);
				oTextureBrush2.WrapMode = WrapMode.Clamp;

				oGraphics1 = Graphics.FromImage(this.mbmpShadowRight);
				oGraphics1.FillRectangle(oTextureBrush2,new Rectangle(nShadowOffset,12,nShadowOffset,nShadowOffset - 2));
				oGraphics1.Dispose();
			}
		}

		[DebuggerStepThrough]
		private void DestroyBackgroundImages()
		{
			this.mbmpBackgroundBL = null;
			this.mbmpBackgroundBR = null;
			this.mbmpBackgroundTL = null;
			this.mbmpBackgroundTR = null;
		}

		[DebuggerStepThrough]
		private void DestroyShadowImages()
		{
			this.mbmpShadowBottom.Dispose();
			this.mbmpShadowBottomLeft.Dispose();
			this.mbmpShadowBottomRight.Dispose();
			this.mbmpShadowRight.Dispose();
			this.mbmpShadowTopRight.Dispose();
		}

		/// <summary>
		/// Returns twenty black stops. Alpha starts at 0 and rises by 16, 13, 10, 8, 6, 5, 4, 3 and
		/// then 2 per stop, because each step is 0.8 of the one before rounded, and 0.8 × 2 rounds
		/// back to 2. The stops read 0, 16, 29, 39, 47, 53, 58, 62, 65, 67, 69 and so on up to 87.
		/// </summary>
		private ColorBlend GetColorBlend()
		{
			ColorBlend oBlend = new ColorBlend(20);
			int nTransparency = 0;
			int nTransparencyDif = 16;
			float fFactor = 0f;
			for(int I = 0;I < oBlend.Colors.Length;I++)
			{
				oBlend.Colors[I] = Color.FromArgb(nTransparency,0,0,0);
				// Positions go up in 19 equal steps from 0.0 to 1.0 (GDI+ refuses a blend that
				// does not start at 0 and end at 1), because the ratio function returns its
				// argument unchanged.
				oBlend.Positions[I] = (float)this.GetColorBlendRatio(fFactor);
				fFactor = (float)(I + 1) / (oBlend.Positions.Length - 1);
				nTransparency = nTransparency + nTransparencyDif;
				nTransparencyDif = Convert.ToInt32(0.8f * nTransparencyDif);
			}
			return(oBlend);
		}
		
		[DebuggerStepThrough]
		private float GetColorBlendRatio(float fValue)
		{
			float fRet = (float)(1 / (float)Math.Exp(((float)5 * Math.Pow(fValue,2))));
			return fValue;
		}

		/// <summary>
		/// Weighted mean of two channel values, rounded to nearest with halves to even; values 0
		/// and 255 with weights 6 and 4 give 102.
		/// </summary>
		private int GetColorCombination(int nValue1,int nValue2,int nWeight1,int nWeight2)
		{
			return Convert.ToInt32(((float)nValue1 * nWeight1 + nValue2 * nWeight2) / (nWeight1 + nWeight2));
		}

		/// <summary>
		/// Mixes per channel, giving oColor1 the share fPercent and oColor2 the rest, both as
		/// tenths truncated by the int casts; alpha is dropped, so the result is opaque.
		/// </summary>
		private Color GetDitheredColor(Color oColor1,Color oColor2,float fPercent)
		{
			Color oColor3 = Color.FromArgb(this.GetColorCombination(oColor2.R,oColor1.R,(int)(10 * (1 - fPercent)),(int)(10 * fPercent)),this.GetColorCombination(oColor2.G,oColor1.G,(int)(10 * (1 - fPercent)),(int)(10 * fPercent)),this.GetColorCombination(oColor2.B,oColor1.B,(int)(10 * (1 - fPercent)),(int)(10 * fPercent)));
			return oColor3;
		}

		/// <summary>
		/// Builds a closed polygon of straight segments for the current Shape. The right edge sits
		/// at Left + Width - nShadowOffset and the bottom at Top + Height - nBorderWidth. For
		/// (0,0,146,146) with border 1, offset 4 and factors 5 and 10, the RoundRectangle points
		/// are (0,5), (5,0), (137,0), (142,5), (142,135), (132,145), (10,145), (0,135).
		/// </summary>
		private GraphicsPath GetPath(Rectangle oRectangle,int nBorderWidth,int nShadowOffset)
		{
			int nLeft;
			int nTop;
			int nWidth;
			int nHeight;
			nLeft = oRectangle.Left;
			nTop = oRectangle.Top;
			nWidth = oRectangle.Width;
			nHeight = oRectangle.Height;
			Point[] oPoints = new Point[8];
			GraphicsPath oPath = new GraphicsPath();

			// A Shape value outside the four cases adds no lines and returns an empty path.
			switch(this.Shape)
			{
				case ShapeConstants.RoundRectangle:
					oPoints[0] = new Point(nLeft,nTop + this.TopCornerFactor);
					oPoints[1] = new Point(nLeft + this.TopCornerFactor,nTop);
					oPoints[2] = new Point(nLeft + (nWidth - nShadowOffset - this.TopCornerFactor),nTop);
					oPoints[3] = new Point(nLeft + (nWidth - nShadowOffset),nTop + this.TopCornerFactor);
					oPoints[4] = new Point(nLeft + (nWidth - nShadowOffset),nTop + nHeight - nBorderWidth - this.BottomCornerFactor);
					oPoints[5] = new Point(nLeft + (nWidth - nShadowOffset - this.BottomCornerFactor),nTop + nHeight - nBorderWidth);
					oPoints[6] = new Point(nLeft + this.BottomCornerFactor,nTop + nHeight - nBorderWidth);
					oPoints[7] = new Point(nLeft,nTop + nHeight - nBorderWidth - this.BottomCornerFactor);
					oPath.AddLine(oPoints[0],oPoints[1]);
					oPath.AddLine(oPoints[1],oPoints[2]);
					oPath.AddLine(oPoints[2],oPoints[3]);
					oPath.AddLine(oPoints[3],oPoints[4]);
					oPath.AddLine(oPoints[4],oPoints[5]);
					oPath.AddLine(oPoints[5],oPoints[6]);
					oPath.AddLine(oPoints[6],oPoints[7]);
					oPath.AddLine(oPoints[7],oPoints[0]);
					break;
				case ShapeConstants.RoundBottom:
					oPoints[0] = new Point(nLeft,nTop);
					oPoints[1] = new Point(nLeft + nWidth - nShadowOffset,nTop);
					oPoints[2] = new Point(nLeft + nWidth - nShadowOffset,nTop + nHeight - nBorderWidth - this.BottomCornerFactor);
					oPoints[3] = new Point(nLeft + (nWidth - nShadowOffset - this.BottomCornerFactor),nTop + nHeight - nBorderWidth);
					oPoints[4] = new Point(nLeft + this.BottomCornerFactor,nTop + nHeight - nBorderWidth);
					oPoints[5] = new Point(nLeft,nTop + nHeight - nBorderWidth - this.BottomCornerFactor);
					oPath.AddLine(oPoints[0],oPoints[1]);
					oPath.AddLine(oPoints[1],oPoints[2]);
					oPath.AddLine(oPoints[2],oPoints[3]);
					oPath.AddLine(oPoints[3],oPoints[4]);
					oPath.AddLine(oPoints[4],oPoints[5]);
					oPath.AddLine(oPoints[5],oPoints[0]);
					break;
				case ShapeConstants.RoundTop:
					oPoints[0] = new Point(nLeft,nTop + this.TopCornerFactor);
					oPoints[1] = new Point(nLeft + this.TopCornerFactor,nTop);
					oPoints[2] = new Point(nLeft + (nWidth - nShadowOffset - this.TopCornerFactor),nTop);
					oPoints[3] = new Point(nLeft + (nWidth - nShadowOffset),nTop + this.TopCornerFactor);
					oPoints[4] = new Point(nLeft + (nWidth - nShadowOffset),nTop + nHeight - nBorderWidth);
					oPoints[5] = new Point(nLeft,nTop + nHeight - nBorderWidth);
					oPath.AddLine(oPoints[0],oPoints[1]);
					oPath.AddLine(oPoints[1],oPoints[2]);
					oPath.AddLine(oPoints[2],oPoints[3]);
					oPath.AddLine(oPoints[3],oPoints[4]);
					oPath.AddLine(oPoints[4],oPoints[5]);
					oPath.AddLine(oPoints[5],oPoints[0]);
					break;
				case ShapeConstants.Rectangle:
					oPoints[0] = new Point(nLeft,nTop);
					oPoints[1] = new Point(nLeft + (nWidth - nShadowOffset),nTop);
					oPoints[2] = new Point(nLeft + (nWidth - nShadowOffset),nTop + nHeight - nBorderWidth);
					oPoints[3] = new Point(nLeft,nTop + nHeight - nBorderWidth);
					oPath.AddLine(oPoints[0],oPoints[1]);
					oPath.AddLine(oPoints[1],oPoints[2]);
					oPath.AddLine(oPoints[2],oPoints[3]);
					oPath.AddLine(oPoints[3],oPoints[0]);
					break;
			}
			return oPath;
		}

		/// <summary>
		/// Measures "Hg" so the height covers both an ascender and a descender of HeaderFont. This
		/// version truncates, while the overload below rounds.
		/// </summary>
		private int GetTextHeight()
		{
			int nHeight;

			using (Graphics oGraphics = this.CreateGraphics())
			{
				SizeF oSize1 = oGraphics.MeasureString("Hg",this.HeaderFont);
				//Get the size of the header font
				nHeight = (int)oSize1.Height;
			}
			return nHeight;
		}

		private int GetTextHeight(Graphics oGraphics)
		{
			return Convert.ToInt32(oGraphics.MeasureString("Hg",this.HeaderFont).Height);
		}

		private void WmEraseBkgnd(ref Message m)
		{
		}

		/// <summary>
		/// Handles WM_NCACTIVATE without the base. On deactivation (wParam zero) the whole control
		/// is invalidated. While visible, the full cached area (active) or just the header strip
		/// (inactive) is then invalidated and painted at once by Update. Before the first rebuild
		/// mrectNC has width 0, so nothing is invalidated. The early return for a disposed control
		/// skips setting Result.
		/// </summary>
		private void WmNCActivate(ref Message msg)
		{
			if(this.HeaderGradientHeight > 0)
			{
				if(this.IsDisposed)
				{
					return;
				}

				bool bActive = (msg.WParam != IntPtr.Zero);
				if(!bActive)
				{
					this.Invalidate();
				}

				if(this.Visible)
				{
					int nHeight = this.HeaderGradientHeight;
					Rectangle rectClip;
					if(bActive)
					{
						rectClip = new Rectangle(this.mrectNC.X,0,this.mrectNC.Width,this.mrectNC.Height);
					}
					else
					{
						rectClip = new Rectangle(this.mrectNC.X,0,this.mrectNC.Width,this.HeaderGradientHeight);
					}

					if(rectClip.Width > 0 && nHeight > 0)
					{
						this.Invalidate(rectClip);
						this.Update();
					}
				}
			}
			msg.Result = (IntPtr)1;
		}

		private void WmNCCalcSize(ref Message m)
		{
		}

		/// <summary>
		/// The base runs first, then the hook's answer replaces its result. LParam packs the screen
		/// point as low word x and high word y, which new Point(int) unpacks before conversion to
		/// client coordinates. Any answer other than 1 becomes 2, so the result is 1 or 2.
		/// </summary>
		private void WmNCHitTest(ref Message m)
		{
			base.WndProc(ref m);
			m.Result = (IntPtr)this.OnNonClientAreaHitTest(this.PointToClient(new Point((int)m.LParam)));
			if(m.Result.ToInt32() != 1)
			{
				m.Result = (IntPtr)2;
			}
		}

		/// <summary>
		/// Passes the message's wParam on as the region handle; WM_NCPAINT never reaches the base,
		/// so default non-client painting does not run.
		/// </summary>
		private void WmNCPaint(ref Message msg)
		{
			if(this.HeaderGradientHeight > 0)
			{
				this.PaintNonClientArea(ref msg,(IntPtr)msg.WParam,IntPtr.Zero);
			}
		}

		/// <summary>
		/// While the constructor runs, the message is dropped, not forwarded. Otherwise the base
		/// stores the text first, and a WM_NCPAINT with wParam 1 is sent through WndProc so the
		/// caption is redrawn with the new text.
		/// </summary>
		private void WmSetText(ref Message msg)
		{
			if(!this.mbInitializing)
			{
				base.WndProc(ref msg);
				Message mPaint = Message.Create(this.Handle,0x0085,(IntPtr)1,IntPtr.Zero);
				this.WndProc(ref mPaint);
			}
		}

		/// <summary>
		/// The base handles the move or resize first, so size updates and the OnResize rebuild
		/// happen before the header is repainted through WM_NCPAINT.
		/// </summary>
		private void WmWindowPosChanged(ref Message m)
		{
			base.WndProc(ref m);
			if(this.HeaderGradientHeight > 0 && this.IsHandleCreated)
			{
				Message m1 = Message.Create(this.Handle,0x0085,(IntPtr)1,IntPtr.Zero);
				this.WndProc(ref m1);
			}
		}

		/// <summary>
		/// Only the components container is disposed here; base.Dispose runs last in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Wizard Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
    }

}
