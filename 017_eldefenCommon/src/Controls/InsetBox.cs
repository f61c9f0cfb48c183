using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace eldefen.Common.Controls
{
	/// <summary>
	/// The fixed GUID is the class's COM identity, so changing it breaks anything registered
	/// against the old value.
	/// </summary>
	[Guid("4E219867-4565-49ee-AE82-F3E7358B4D65")]
	[DebuggerStepThrough]
	[LicenseProvider(typeof(landeRexProvider))]
	[ToolboxBitmap(typeof(InsetBox), "InsetBox.bmp")]
	public class InsetBox : Panel, System.ComponentModel.ISupportInitialize
	{
		/// <summary>
		/// Shadow width runs from 0 to 20 inclusive, so a shadow of 0 is allowed. The default of 10
		/// must match DefaultValue on ShadowOffset.
		/// </summary>
		private const int kDefaultShadowOffset = 10;
		private const int kMinShadowOffset = 0;
		private const int kMaxShadowOffset = 20;
		/// <summary>
		/// Corner factors run from 1 to 25, so 0 is never a valid factor. The defaults of 5 (top)
		/// and 10 (bottom) must match DefaultValue on TopCornerFactor and BottomCornerFactor.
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
		private Rectangle mrectNC;
		private Rectangle mrectClient;
		private Rectangle mrectPath;
		private GraphicsPath mpathMain;
		private bool mbInitializing;
		private bool mbNonClientAreaDoubleBuffering;
		private System.ComponentModel.License moLicense;
		/// <summary>
		/// One cached background bitmap per corner, in the order top-left, top-right, bottom-right,
		/// bottom-left.
		/// </summary>
		private Bitmap mbmpBackgroundTL;
		private Bitmap mbmpBackgroundTR;
		private Bitmap mbmpBackgroundBR;
		private Bitmap mbmpBackgroundBL;
		/// <summary>
		/// Eight cached shadow pieces: four corners and four edges.
		/// </summary>
		private Bitmap moShadowImageBottomLeft;
		private Bitmap moShadowImageBottom;
		private Bitmap moShadowImageBottomRight;
		private Bitmap moShadowImageRight;
		private Bitmap moShadowImageTopRight;
		private Bitmap moShadowImageTop;
		private Bitmap moShadowImageTopLeft;
		private Bitmap moShadowImageLeft;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Numbering starts at 1, so default(PathType), which is 0, names no path.
		/// </summary>
		private enum PathType
		{
			Main = 1,
			Shadow = 2
		}

		/// <summary>
		/// Values start at 1, so 0 is no shape. Renumbering changes what saved designer code and
		/// stored integers mean.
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
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawBackGroundBuffer(bool bInvalidate)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawBorder(Graphics oGraphics)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawFillClient(Graphics oGraphics)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void DrawShadow(Graphics oGraphics)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void CreateBackgroundImages()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void CreateShadowImages()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		void DestroyBackgroundImages()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		void DestroyImage(ref Bitmap oImage)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		void DestroyShadowImages()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		ColorBlend GetColorBlend()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		float GetColorBlendRatio(float fValue)
		{
			return 0f;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		int GetColorCombination(int nValue1, int nValue2, int nWeight1, int nWeight2)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		Color GetDitheredColor(Color oColor1, Color oColor2, float fPercent)
		{
			return default(Color);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		GraphicsPath GetPath(Rectangle oRectangle)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNonClientAreaCalcSize(ref Rectangle bounds, bool update)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual int OnNonClientAreaHitTest(Point ptClient)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNonClientAreaPaint(PodBox.NonClientPaintEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnParentChanged(EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnParentBackColorChanged(EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void PaintNonClientArea(ref Message msg, System.IntPtr hRgn)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmEraseBkgnd(ref Message m)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCActivate(ref Message msg)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCCalcSize(ref Message m)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCHitTest(ref Message m)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmNCPaint(ref Message msg)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmSetText(ref Message msg)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void WmWindowPosChanged(ref Message m)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitializeComponent()
		{
		}

		/// <summary>
		/// The designer writes BackColor only when it differs from SystemColors.Control, and Reset
		/// restores that colour.
		/// </summary>
		[DefaultValue(typeof(Color), "Control")]
		public virtual Color BackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DefaultValue(typeof(Color), "ControlDark")]
		[Category("Appearance")]
		[Description("Border Color.")]
		public virtual Color BorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DefaultValue(typeof(Color), "ControlDarkDark")]
		[Category("Appearance")]
		[Description("Inside Border Gradient Color.")]
		public virtual Color BorderGradientColor1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DefaultValue(typeof(Color), "ControlLightLight")]
		[Category("Appearance")]
		[Description("Outside Border Gradient Color.")]
		public virtual Color BorderGradientColor2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Color);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// This DefaultValue must stay equal to kDefaultBottomCornerFactor, or the designer leaves
		/// a changed default unsaved.
		/// </summary>
		[DefaultValue(10)]
		[Category("Appearance")]
		[Description("Bottom Corner Factor.")]
		public int BottomCornerFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The accepted width is 0 to 20, and DefaultValue must stay equal to kDefaultShadowOffset.
		/// </summary>
		[DefaultValue(10)]
		[Category("Appearance")]
		[Description("Shadow Width.")]
		public virtual int ShadowOffset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DefaultValue(ShapeConstants.RoundRectangle)]
		[Category("Appearance")]
		[Description("Shape of the control")]
		public virtual ShapeConstants Shape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ShapeConstants);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// This DefaultValue must stay equal to kDefaultTopCornerFactor (5).
		/// </summary>
		[DefaultValue(5)]
		[Category("Appearance")]
		[Description("Top Corner Factor.")]
		public virtual int TopCornerFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Designer-generated code calls BeginInit before assigning properties and EndInit after,
		/// so setters can run in any order between the two.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void System.ComponentModel.ISupportInitialize.EndInit()
		{
		}
	}
}
