/*
 * Draws a panel as a sunken inset: a chamfered outline filled with a vertical gradient ring, an
 * inner client rectangle in the back colour, and a soft shadow along the client's top and left
 * edges. DrawBackGroundBuffer runs after a move or resize, a parent or parent colour change, or
 * EndInit. It rebuilds the outline path, the client rectangle and the cached corner and shadow
 * bitmaps, which every later paint reuses. PaintNonClientArea then layers those caches into one
 * off-screen bitmap, in the order border, client fill, shadow and derived-class hook, and copies
 * it onto the window. WndProc routes the painting, hit-test and frame-sizing messages to small
 * handlers that lead to the same painting path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace eldefen.Common.Controls
{
	/// <summary>
	/// Everything, the frame included, is painted on the client surface. The cached geometry and
	/// bitmaps are valid only after DrawBackGroundBuffer has run with a created handle and a
	/// non-empty size.
	/// </summary>
	[Guid("4E219867-4565-49ee-AE82-F3E7358B4D65")]
	[DebuggerStepThrough]
	[LicenseProvider(typeof(landeRexProvider))]
	[ToolboxBitmap(typeof(InsetBox), "InsetBox.bmp")]
	public class InsetBox : Panel, System.ComponentModel.ISupportInitialize
	{
		/// <summary>
		/// Shadow band width in pixels. The ShadowOffset setter accepts 0 to 20, and 0 leaves the
		/// shadow out because CreateShadowImages returns early.
		/// </summary>
		private const int kDefaultShadowOffset = 10;
		private const int kMinShadowOffset = 0;
		private const int kMaxShadowOffset = 20;
		/// <summary>
		/// Corner cut lengths in pixels, checked to 1 to 25 by the TopCornerFactor and
		/// BottomCornerFactor setters. The larger of the two also sets how far in the client area
		/// sits.
		/// </summary>
		private const int kDefaultTopCornerFactor = 5;
		private const int kDefaultBottomCornerFactor = 10;
		private const int kMinCornerFactor = 1;
		private const int kMaxCornerFactor = 25;
		private Color moBorderColor;
		private Color moBorderGradientInner;
		private Color moBorderGradientOuter;
		private int mnTopCornerFactor;
		private int mnBottomCornerFactor;
		private int mnShadowOffset;
		private ShapeConstants mnShape;
		/// <summary>
		/// mrectNC holds the outline bounds at origin zero, the same rectangle as mrectPath.
		/// mrectClient is the inner fill area from OnNonClientAreaCalcSize. DrawBackGroundBuffer
		/// fills in all three.
		/// </summary>
		private Rectangle mrectNC;
		private Rectangle mrectClient;
		private Rectangle mrectPath;
		/// <summary>
		/// Outline built by GetPath and owned by this control; it is disposed before each rebuild
		/// and in Dispose. It stays null until the first rebuild, which PaintNonClientArea checks.
		/// </summary>
		private GraphicsPath mpathMain;
		/// <summary>
		/// True in the constructor and between BeginInit and EndInit, so property changes in those
		/// spans start no rebuild.
		/// </summary>
		private bool mbInitializing;
		/// <summary>
		/// When true, each paint goes through an off-screen bitmap that is copied in one step;
		/// otherwise drawing goes straight onto the window.
		/// </summary>
		private bool mbNonClientAreaDoubleBuffering;
		private System.ComponentModel.License moLicense;
		/// <summary>
		/// Parent-coloured corner masks, sized by the top and bottom corner factors and rebuilt
		/// together.
		/// </summary>
		private Bitmap mbmpBackgroundTL;
		private Bitmap mbmpBackgroundTR;
		private Bitmap mbmpBackgroundBR;
		private Bitmap mbmpBackgroundBL;
		/// <summary>
		/// Eight pieces cut from one shadow image. Either all are made or none are, so DrawShadow
		/// checks only the top-left one.
		/// </summary>
		private Bitmap moShadowImageBottomLeft;
		private Bitmap moShadowImageBottom;
		private Bitmap moShadowImageBottomRight;
		private Bitmap moShadowImageRight;
		private Bitmap moShadowImageTopRight;
		private Bitmap moShadowImageTop;
		private Bitmap moShadowImageTopLeft;
		private Bitmap moShadowImageLeft;
		/// <summary>
		/// Container created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private enum PathType
		{
			Main = 1,
			Shadow = 2
		}

		/// <summary>
		/// Picks which corners GetPath cuts. Any value other than RoundRectangle, RoundTop or
		/// RoundBottom is drawn like Rectangle, since only those three turn on a cut.
		/// </summary>
		public enum ShapeConstants
		{
			RoundRectangle = 1,
			RoundBottom = 2,
			RoundTop = 3,
			Rectangle = 4
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InsetBox()
		{
			// Set first so that nothing below can start a rebuild before every field holds its
			// default.
			this.mbInitializing = true;
			InitializeComponent();
			// As in PodBox: all drawing comes from this class, repainted on every size change.
			SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer|ControlStyles.ResizeRedraw|ControlStyles.UserPaint,true);
			// These defaults match the DefaultValue attributes on the properties, so the designer
			// does not serialise unchanged values.
			this.moBorderColor = SystemColors.ControlDark;
			this.moBorderGradientInner = SystemColors.ControlDarkDark;
			this.moBorderGradientOuter = SystemColors.ControlLightLight;
			this.BackColor = SystemColors.Control;
			this.mnShadowOffset = kDefaultShadowOffset;
			this.mnShape = ShapeConstants.RoundRectangle;
			this.mnTopCornerFactor = kDefaultTopCornerFactor;
			this.mnBottomCornerFactor = kDefaultBottomCornerFactor;
			this.mbInitializing = false;
			this.mbNonClientAreaDoubleBuffering = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawBackGroundBuffer(bool bInvalidate)
		{
			// Rebuilds the outline, the client rectangle and the cached corner and shadow images, then
			// repaints the frame when bInvalidate is true.
			if(!this.IsHandleCreated || this.mbInitializing)
			{
				return;
			}
			// ClientRectangle normally starts at 0,0 already. The offset keeps the cached
			// rectangles in bitmap coordinates, which the paint bitmap and the corner pieces
			// assume.
			Rectangle rectNC = this.ClientRectangle;
			rectNC.Offset(-rectNC.X,-rectNC.Y);
			// A zero-size window keeps its old caches, because a bitmap with zero width or height
			// cannot be created.
			if(rectNC.Width <= 0 || rectNC.Height <= 0)
			{
				return;
			}
			this.mrectNC = rectNC;
			this.mrectPath = rectNC;
			// Order matters: CreateBackgroundImages cuts its masks with the new mpathMain, and
			// CreateShadowImages sizes its pieces from the new mrectClient, so both must be
			// rebuilt first.
			PodCommon.DestroyPath(ref this.mpathMain);
			this.mpathMain = this.GetPath(this.mrectPath);
			this.mrectClient = Rectangle.Empty;
			this.OnNonClientAreaCalcSize(ref this.mrectClient,false);
			// Old bitmaps are disposed before the new ones are assigned, so each field holds at
			// most one live bitmap.
			this.DestroyBackgroundImages();
			this.DestroyShadowImages();
			this.CreateBackgroundImages();
			this.CreateShadowImages();
			if(bInvalidate)
			{
				// A synthetic WM_NCPAINT whose wParam 1 means the whole frame. Passing 1 as hRgn
				// also makes PaintNonClientArea skip creating a region.
				Message mPaint = Message.Create(this.Handle,0x0085,(IntPtr)1,IntPtr.Zero);
				this.PaintNonClientArea(ref mPaint,(IntPtr)1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawBorder(Graphics oGraphics)
		{
			// The corners outside the outline show the parent's colour.
			oGraphics.DrawImage(this.mbmpBackgroundTL,this.mrectNC.Left,this.mrectNC.Top);
			// Right and bottom pieces are placed by their own size, so the top pieces
			// (TopCornerFactor square) and the bottom pieces (BottomCornerFactor square) sit flush
			// in their corners.
			oGraphics.DrawImage(this.mbmpBackgroundTR,this.mrectNC.Right - this.mbmpBackgroundTR.Width,this.mrectNC.Top);
			oGraphics.DrawImage(this.mbmpBackgroundBR,this.mrectNC.Right - this.mbmpBackgroundBR.Width,this.mrectNC.Bottom - this.mbmpBackgroundBR.Height);
			oGraphics.DrawImage(this.mbmpBackgroundBL,this.mrectNC.Left,this.mrectNC.Bottom - this.mbmpBackgroundBL.Height);
			// The ring runs from the outside colour at the top to the inside colour at the bottom.
			using(LinearGradientBrush oBrush = new LinearGradientBrush(this.mrectPath,this.BorderGradientColor2,this.BorderGradientColor1,LinearGradientMode.Vertical))
			{
				// The corners are drawn first, and the fill then covers the inside of the outline,
				// where the masks are transparent. The outline pen goes last so it stays on top.
				oGraphics.FillPath(oBrush,this.mpathMain);
			}
			using(Pen oPen = new Pen(this.BorderColor))
			{
				oGraphics.DrawPath(oPen,this.mpathMain);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawFillClient(Graphics oGraphics)
		{
			using(SolidBrush oBrush = new SolidBrush(this.BackColor))
			{
				oGraphics.FillRectangle(oBrush,this.mrectClient);
			}
			// A half-way line between the client and the inner ring colour marks the inset edge.
			using(Pen oPen = new Pen(this.GetDitheredColor(this.BackColor,this.BorderGradientColor1,0.5f)))
			{
				// This pen rectangle is one pixel larger than the fill on each side. For a client
				// of 6,6,88,38 the fill covers x 6 to 93, and the line runs at x 5 and x 94.
				oGraphics.DrawRectangle(oPen,this.mrectClient.X - 1,this.mrectClient.Y - 1,this.mrectClient.Width + 1,this.mrectClient.Height + 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawShadow(Graphics oGraphics)
		{
			// The pieces are only made when the shadow fits the client area (see CreateShadowImages).
			if(this.moShadowImageTopLeft == null)
			{
				return;
			}
			int nOffset = this.mnShadowOffset;
			Rectangle r = this.mrectClient;
			// Corners are nOffset squares at the client corners, and each edge piece fills the gap
			// between them. With offset 10 and a client of 6,6,88,38, the top piece starts at x 16
			// and the top-right corner at x 84.
			oGraphics.DrawImage(this.moShadowImageTopLeft,r.Left,r.Top);
			oGraphics.DrawImage(this.moShadowImageTop,r.Left + nOffset,r.Top);
			oGraphics.DrawImage(this.moShadowImageTopRight,r.Right - nOffset,r.Top);
			oGraphics.DrawImage(this.moShadowImageRight,r.Right - nOffset,r.Top + nOffset);
			oGraphics.DrawImage(this.moShadowImageBottomRight,r.Right - nOffset,r.Bottom - nOffset);
			oGraphics.DrawImage(this.moShadowImageBottom,r.Left + nOffset,r.Bottom - nOffset);
			oGraphics.DrawImage(this.moShadowImageBottomLeft,r.Left,r.Bottom - nOffset);
			oGraphics.DrawImage(this.moShadowImageLeft,r.Left,r.Top + nOffset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void CreateBackgroundImages()
		{
			// Each corner piece is the parent's colour outside the outline and transparent inside it.
			Color oParentColor = PodCommon.GetDrawingBackColor_Parent(this);
			int nTop = this.mnTopCornerFactor;
			int nBottom = this.mnBottomCornerFactor;
			// Pieces are taken at the outline corners. With bounds 100 by 50 and factors 5 and 10,
			// the top pieces are 5 by 5 at x 0 and 95, and the bottom pieces are 10 by 10 at 0,40
			// and 90,40.
			Rectangle[] arrCorners = {
				new Rectangle(this.mrectNC.Left,this.mrectNC.Top,nTop,nTop),
				new Rectangle(this.mrectNC.Right - nTop,this.mrectNC.Top,nTop,nTop),
				new Rectangle(this.mrectNC.Right - nBottom,this.mrectNC.Bottom - nBottom,nBottom,nBottom),
				new Rectangle(this.mrectNC.Left,this.mrectNC.Bottom - nBottom,nBottom,nBottom)};
			Bitmap[] arrImages = new Bitmap[4];
			for(int i = 0;i < 4;i++)
			{
				arrImages[i] = new Bitmap(arrCorners[i].Width,arrCorners[i].Height,PixelFormat.Format32bppPArgb);
				using(Graphics oGraphics = Graphics.FromImage(arrImages[i]))
				using(SolidBrush oBrush = new SolidBrush(oParentColor))
				using(SolidBrush oClear = new SolidBrush(Color.Transparent))
				{
					// Each piece is filled with the parent colour, then the transform shifts the
					// path into piece coordinates. SourceCopy makes the transparent fill replace
					// pixels; blending transparent over them would leave them unchanged.
					oGraphics.FillRectangle(oBrush,0,0,arrCorners[i].Width,arrCorners[i].Height);
					oGraphics.TranslateTransform(-arrCorners[i].X,-arrCorners[i].Y);
					oGraphics.CompositingMode = CompositingMode.SourceCopy;
					oGraphics.FillPath(oClear,this.mpathMain);
				}
			}
			this.mbmpBackgroundTL = arrImages[0];
			this.mbmpBackgroundTR = arrImages[1];
			this.mbmpBackgroundBR = arrImages[2];
			this.mbmpBackgroundBL = arrImages[3];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void CreateShadowImages()
		{
			// The frame casts its shadow down and to the right onto the sunken client area: a band
			// ShadowOffset wide along the top and left edges, cut into four corners and four edges.
			int nOffset = this.mnShadowOffset;
			Rectangle r = this.mrectClient;
			// Each edge piece needs a positive length, so the client must be more than two bands
			// wide and tall; otherwise no pieces are made and DrawShadow skips. With offset 10, a
			// client 20 pixels tall gets no shadow and one 21 pixels tall does.
			if(nOffset <= 0 || r.Width <= 2 * nOffset || r.Height <= 2 * nOffset)
			{
				return;
			}
			using(Bitmap oFull = new Bitmap(r.Width,r.Height,PixelFormat.Format32bppPArgb))
			{
				using(Graphics oGraphics = Graphics.FromImage(oFull))
				{
					// The blend's alpha rises with position, so each brush runs from the inner end of its
					// band (position 0) back to the edge (position 1).
					using(LinearGradientBrush oTop = new LinearGradientBrush(new Point(0,nOffset),new Point(0,0),Color.Transparent,Color.Black))
					{
						oTop.InterpolationColors = this.GetColorBlend();
						oGraphics.FillRectangle(oTop,0,0,r.Width,nOffset);
					}
					// The left band starts at y nOffset, below the top band, so only the top brush
					// shades the top-left square.
					using(LinearGradientBrush oLeft = new LinearGradientBrush(new Point(nOffset,0),new Point(0,0),Color.Transparent,Color.Black))
					{
						oLeft.InterpolationColors = this.GetColorBlend();
						oGraphics.FillRectangle(oLeft,0,nOffset,nOffset,r.Height - nOffset);
					}
				}
				// nRight and nBottom are where the right and bottom bands begin. A client of 88 by
				// 38 with offset 10 gives 78 and 28, so the top piece is 68 wide and the left
				// piece 18 tall.
				int nRight = r.Width - nOffset;
				int nBottom = r.Height - nOffset;
				// GetShadowImage copies each rectangle into its own bitmap, so the pieces outlive
				// oFull, which is disposed at the end of the using block. Only the top and left
				// bands are painted, so the right, bottom-right and bottom pieces cover unpainted
				// pixels and come out transparent.
				this.moShadowImageTopLeft = PodCommon.GetShadowImage(oFull,new Rectangle(0,0,nOffset,nOffset));
				this.moShadowImageTop = PodCommon.GetShadowImage(oFull,new Rectangle(nOffset,0,nRight - nOffset,nOffset));
				this.moShadowImageTopRight = PodCommon.GetShadowImage(oFull,new Rectangle(nRight,0,nOffset,nOffset));
				this.moShadowImageRight = PodCommon.GetShadowImage(oFull,new Rectangle(nRight,nOffset,nOffset,nBottom - nOffset));
				this.moShadowImageBottomRight = PodCommon.GetShadowImage(oFull,new Rectangle(nRight,nBottom,nOffset,nOffset));
				this.moShadowImageBottom = PodCommon.GetShadowImage(oFull,new Rectangle(nOffset,nBottom,nRight - nOffset,nOffset));
				this.moShadowImageBottomLeft = PodCommon.GetShadowImage(oFull,new Rectangle(0,nBottom,nOffset,nOffset));
				this.moShadowImageLeft = PodCommon.GetShadowImage(oFull,new Rectangle(0,nOffset,nOffset,nBottom - nOffset));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		void DestroyBackgroundImages()
		{
			// Each call disposes and nulls its field, so calling this again on empty fields does
			// nothing.
			this.DestroyImage(ref this.mbmpBackgroundTL);
			this.DestroyImage(ref this.mbmpBackgroundTR);
			this.DestroyImage(ref this.mbmpBackgroundBR);
			this.DestroyImage(ref this.mbmpBackgroundBL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		void DestroyImage(ref Bitmap oImage)
		{
			PodCommon.DestroyImage(ref oImage);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		void DestroyShadowImages()
		{
			this.DestroyImage(ref this.moShadowImageTopLeft);
			this.DestroyImage(ref this.moShadowImageTop);
			this.DestroyImage(ref this.moShadowImageTopRight);
			this.DestroyImage(ref this.moShadowImageRight);
			this.DestroyImage(ref this.moShadowImageBottomRight);
			this.DestroyImage(ref this.moShadowImageBottom);
			this.DestroyImage(ref this.moShadowImageBottomLeft);
			this.DestroyImage(ref this.moShadowImageLeft);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		ColorBlend GetColorBlend()
		{
			// 20 black stops with alpha rising 0, 16, 29, 39, ... as each step shrinks to 80%, at
			// positions from 0.0 to 1.0 (GDI+ needs both ends).
			ColorBlend oBlend = new ColorBlend(20);
			int nTransparency = 0;
			int nTransparencyDif = 16;
			for(int I = 0;I < oBlend.Colors.Length;I++)
			{
				oBlend.Colors[I] = Color.FromArgb(nTransparency,0,0,0);
				// Dividing by 19 spreads the 20 positions evenly, about 0.0526 apart.
				oBlend.Positions[I] = this.GetColorBlendRatio((float)I / (oBlend.Positions.Length - 1));
				nTransparency = nTransparency + nTransparencyDif;
				// Convert.ToInt32 rounds to the nearest integer, so the step runs 16, 13, 10, 8,
				// 6, 5, 4, 3, 2 and then stays at 2, because 0.8 times 2 rounds back to 2. The
				// last stop, at position 1, has alpha 87.
				nTransparencyDif = Convert.ToInt32(0.8f * nTransparencyDif);
			}
			return oBlend;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		float GetColorBlendRatio(float fValue)
		{
			// Positions must rise from 0 to 1, so the ratio is the value itself.
			return fValue;
		}

		/// <summary>
		/// Float division, then Convert.ToInt32, which rounds halves to the even neighbour: 255 and
		/// 0 weighted 5 and 5 give 127.5, returned as 128.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		int GetColorCombination(int nValue1, int nValue2, int nWeight1, int nWeight2)
		{
			// The weighted mean of the two values.
			return Convert.ToInt32(((float)nValue1 * nWeight1 + nValue2 * nWeight2) / (nWeight1 + nWeight2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		Color GetDitheredColor(Color oColor1, Color oColor2, float fPercent)
		{
			// fPercent of oColor2 mixed into oColor1, always opaque.
			int nWeight1 = (int)(10 * (1 - fPercent));
			int nWeight2 = (int)(10 * fPercent);
			return Color.FromArgb(this.GetColorCombination(oColor1.R,oColor2.R,nWeight1,nWeight2),this.GetColorCombination(oColor1.G,oColor2.G,nWeight1,nWeight2),this.GetColorCombination(oColor1.B,oColor2.B,nWeight1,nWeight2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		GraphicsPath GetPath(Rectangle oRectangle)
		{
			// The same chamfered outlines as PodBox, without a shadow strip: each shape cuts its top
			// corners by TopCornerFactor and its bottom corners by BottomCornerFactor, or not at all.
			int nBorderWidth = PodCommon.kDefaultBorderWidth;
			int nTop = (this.Shape == ShapeConstants.RoundRectangle || this.Shape == ShapeConstants.RoundTop) ? this.TopCornerFactor : 0;
			int nBottom = (this.Shape == ShapeConstants.RoundRectangle || this.Shape == ShapeConstants.RoundBottom) ? this.BottomCornerFactor : 0;
			int nLeft = oRectangle.Left;
			// Right and Bottom are one past the last pixel, and pulling them in by the border
			// width keeps the outline pen inside the bitmap. For 0,0,100,50 with factors 5 and 10,
			// the points run (0,5), (5,0), (94,0), (99,5), (99,39), (89,49), (10,49), (0,39).
			int nRight = oRectangle.Right - nBorderWidth;
			int nTopY = oRectangle.Top;
			int nBottomY = oRectangle.Bottom - nBorderWidth;
			GraphicsPath oPath = new GraphicsPath();
			// Where a cut is zero, the two points at that corner coincide and the corner comes out
			// square.
			oPath.AddPolygon(new Point[]{
				new Point(nLeft,nTopY + nTop),new Point(nLeft + nTop,nTopY),
				new Point(nRight - nTop,nTopY),new Point(nRight,nTopY + nTop),
				new Point(nRight,nBottomY - nBottom),new Point(nRight - nBottom,nBottomY),
				new Point(nLeft + nBottom,nBottomY),new Point(nLeft,nBottomY - nBottom)});
			return oPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNonClientAreaCalcSize(ref Rectangle bounds, bool update)
		{
			// The client area sits inside the ring, far enough in (half the larger corner cut) that its
			// corners clear the chamfers.
			int nInset = PodCommon.kDefaultBorderWidth + PodCommon.GetCornerRadiusFactor(Math.Max(this.mnTopCornerFactor,this.mnBottomCornerFactor));
			// The defaults give an inset of 1 + 10 / 2 = 6, so a 100 by 50 box has its client at
			// 6,6 with size 88 by 38. The inset does not depend on Shape.
			bounds = Rectangle.Inflate(this.mrectPath,-nInset,-nInset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual int OnNonClientAreaHitTest(Point ptClient)
		{
			// HTCLIENT (1), as in PodBox; WmNCHitTest turns any other value into HTCAPTION.
			return 1;
		}

		/// <summary>
		/// Hook for derived classes, called last in each paint with the same Graphics, so anything
		/// drawn here lies over the border, client fill and shadow. The base draws nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNonClientAreaPaint(PodBox.NonClientPaintEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// The corner pieces take the new parent's colour.
			this.DrawBackGroundBuffer(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged(e);
			// A new parent colour needs new corner masks, and only a rebuild makes them.
			this.DrawBackGroundBuffer(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void PaintNonClientArea(ref Message msg, System.IntPtr hRgn)
		{
			// Paints the corners, ring, client fill and shadow, buffered unless double buffering is
			// off. hRgn above 1 is the update region handed on to OnNonClientAreaPaint.
			if(this.mpathMain == null || this.mrectNC.IsEmpty)
			{
				return;
			}
			// WM_NCPAINT passes 1 for the whole frame and a region handle otherwise, so only
			// values above 1 are wrapped in a Region for the hook.
			Region oRegion = (hRgn.ToInt64() > 1) ? Region.FromHrgn(hRgn) : null;
			// The bitmap covers mrectNC, whose origin is 0,0, so the draw methods use the same
			// coordinates whether they target the bitmap or the window.
			Bitmap image = this.mbNonClientAreaDoubleBuffering ? new Bitmap(this.mrectNC.Width,this.mrectNC.Height,PixelFormat.Format32bppPArgb) : null;
			Graphics oGraphics = (image != null) ? Graphics.FromImage(image) : this.CreateGraphics();
			// The order sets the layering: the client fill covers the inner part of the ring, then
			// the shadow is laid over the fill.
			this.DrawBorder(oGraphics);
			this.DrawFillClient(oGraphics);
			this.DrawShadow(oGraphics);
			this.OnNonClientAreaPaint(new PodBox.NonClientPaintEventArgs(oGraphics,this.mrectNC,oRegion));
			oGraphics.Dispose();
			if(image != null)
			{
				// A single copy onto the window avoids showing the layers one by one.
				using(Graphics oTargetGraphics = this.CreateGraphics())
				{
					oTargetGraphics.DrawImage(image,this.mrectNC.Left,this.mrectNC.Top);
				}
				image.Dispose();
			}
			// Zero reports the message as handled.
			msg.Result = IntPtr.Zero;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmEraseBkgnd(ref Message m)
		{
			// The frame paints every pixel, so the background is reported as erased.
			m.Result = (IntPtr)1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCActivate(ref Message msg)
		{
			// Repaints the whole frame (region 1) whenever the activation state changes;
			// base.WndProc is not called for this message.
			this.PaintNonClientArea(ref msg,(IntPtr)1);
			// TRUE lets the default activation handling go ahead.
			msg.Result = (IntPtr)1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCCalcSize(ref Message m)
		{
			// As in PodBox the frame is painted on the client surface, so the whole window stays
			// client area.
			m.Result = IntPtr.Zero;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCHitTest(ref Message m)
		{
			// Default processing runs first, then its result is replaced. LParam holds screen
			// coordinates, x in the low 16 bits and y in the high 16 bits; new Point(int) splits
			// them before PointToClient maps them into the control.
			base.WndProc(ref m);
			m.Result = (IntPtr)this.OnNonClientAreaHitTest(this.PointToClient(new Point((int)m.LParam)));
			if(m.Result.ToInt32() != 1)
			{
				m.Result = (IntPtr)2;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCPaint(ref Message msg)
		{
			// WParam is the update region handle, or 1 for the whole frame.
			this.PaintNonClientArea(ref msg,msg.WParam);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmSetText(ref Message msg)
		{
			// The box shows no caption; the text is only stored.
			base.WndProc(ref msg);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmWindowPosChanged(ref Message m)
		{
			// Base handling runs first and updates the control's bounds, so the rebuild reads the
			// new ClientRectangle.
			base.WndProc(ref m);
			// Every move or resize rebuilds and repaints the frame.
			this.DrawBackGroundBuffer(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			// WM_ERASEBKGND, WM_NCCALCSIZE, WM_NCPAINT and WM_NCACTIVATE never reach base.WndProc;
			// WM_NCHITTEST, WM_SETTEXT, WM_WINDOWPOSCHANGED and every other message do.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Cached bitmaps and the path are released only on an explicit Dispose, not from a
			// finalizer. The destroy helpers null each field, so a second call leaves them alone.
			if(disposing)
			{
				this.DestroyBackgroundImages();
				this.DestroyShadowImages();
				PodCommon.DestroyPath(ref this.mpathMain);
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Shadows the Panel property with the same value; the DefaultValue attribute matches the
		/// colour set in the constructor.
		/// </summary>
		[DefaultValue(typeof(Color), "Control")]
		public virtual Color BackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// The setter only stores the value; the outline colour changes at the next paint, and
		/// nothing here requests one.
		/// </summary>
		[DefaultValue(typeof(Color), "ControlDark")]
		[Category("Appearance")]
		[Description("Border Color.")]
		public virtual Color BorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.moBorderColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.moBorderColor = value;
			}
		}

		/// <summary>
		/// Inner colour, at the bottom end of the ring gradient; it also sets half the mix of the
		/// line around the client fill.
		/// </summary>
		[DefaultValue(typeof(Color), "ControlDarkDark")]
		[Category("Appearance")]
		[Description("Inside Border Gradient Color.")]
		public virtual Color BorderGradientColor1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.moBorderGradientInner;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.moBorderGradientInner = value;
			}
		}

		/// <summary>
		/// Outer colour, at the top end of the ring gradient.
		/// </summary>
		[DefaultValue(typeof(Color), "ControlLightLight")]
		[Category("Appearance")]
		[Description("Outside Border Gradient Color.")]
		public virtual Color BorderGradientColor2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.moBorderGradientOuter;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.moBorderGradientOuter = value;
			}
		}

		/// <summary>
		/// Values outside 1 to 25 throw. The setter only stores the value: the path, client inset
		/// and corner masks keep the old value until the next DrawBackGroundBuffer, after a move,
		/// resize, parent change or EndInit.
		/// </summary>
		[DefaultValue(kDefaultBottomCornerFactor)]
		[Category("Appearance")]
		[Description("Bottom Corner Factor.")]
		public int BottomCornerFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mnBottomCornerFactor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if(value < kMinCornerFactor || value > kMaxCornerFactor)
				{
					throw new ArgumentOutOfRangeException("BottomCornerFactor",value,"BottomCornerFactor must be between "+kMinCornerFactor.ToString()+" and "+kMaxCornerFactor.ToString());
				}
				this.mnBottomCornerFactor = value;
			}
		}

		/// <summary>
		/// Accepts 0 to 20, and 0 turns the shadow off. Like the corner factors, a change takes
		/// effect at the next rebuild.
		/// </summary>
		[DefaultValue(kDefaultShadowOffset)]
		[Category("Appearance")]
		[Description("Shadow Width.")]
		public virtual int ShadowOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mnShadowOffset;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if(value < kMinShadowOffset || value > kMaxShadowOffset)
				{
					throw new ArgumentOutOfRangeException("ShadowOffset",value,"ShadowOffset must be between "+kMinShadowOffset.ToString()+" and "+kMaxShadowOffset.ToString());
				}
				this.mnShadowOffset = value;
			}
		}

		/// <summary>
		/// No range check; the new shape is used at the next rebuild.
		/// </summary>
		[DefaultValue(ShapeConstants.RoundRectangle)]
		[Category("Appearance")]
		[Description("Shape of the control")]
		public virtual ShapeConstants Shape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mnShape;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.mnShape = value;
			}
		}

		/// <summary>
		/// Checked like BottomCornerFactor; it cuts the top corners only for RoundRectangle and
		/// RoundTop.
		/// </summary>
		[DefaultValue(kDefaultTopCornerFactor)]
		[Category("Appearance")]
		[Description("Top Corner Factor.")]
		public virtual int TopCornerFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mnTopCornerFactor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if(value < kMinCornerFactor || value > kMaxCornerFactor)
				{
					throw new ArgumentOutOfRangeException("TopCornerFactor",value,"TopCornerFactor must be between "+kMinCornerFactor.ToString()+" and "+kMaxCornerFactor.ToString());
				}
				this.mnTopCornerFactor = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			// Stops rebuilds while the designer sets properties in a batch.
			this.mbInitializing = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			// Cleared before the rebuild, which would otherwise return at once; the rebuild also
			// needs a created handle.
			this.mbInitializing = false;
			this.DrawBackGroundBuffer(true);
		}
	}
}
