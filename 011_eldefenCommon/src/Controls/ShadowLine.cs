/*
 * Draws a one-pixel separator along the control's top or left edge, optionally with a second
 * shadow line one pixel beneath it or to its right. The Orientation, Shadow and ShadowColor
 * setters store the new value and call Invalidate, so OnPaint redraws using the two pens created
 * with the instance.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;

namespace eldefen.Common.Controls
{
	public partial class ShadowLine : System.Windows.Forms.Control
	{
		/// <summary>
		/// Chooses the edge OnPaint draws along: Vertical, the default, uses the left edge and
		/// Horizontal uses the top edge.
		/// </summary>
		public enum ORIENTATION
		{
			Vertical, 
			Horizontal
		}

		private System.ComponentModel.IContainer components;

		private ORIENTATION mOrientation = ORIENTATION.Vertical;
		/// <summary>
		/// Each pen is built once per instance and reused on every paint; the main line's color has
		/// no public setter.
		/// </summary>
		private Pen mPenLine = CreatePen(Color.FromArgb(140, 140, 140), 1f);
		private Pen mPenLineShadow = CreatePen(Color.FromArgb(218, 218, 218), 1f);
		private bool mbShadow = true;
		private Color mShadowColor = Color.Gray;

		public ShadowLine() : base()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Forms set the line's BackColor to Transparent.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		[Bindable(true), DisplayName("Orientation"), Description("Orientation (vertical or horizontal) that line will be drawn in"), Category("Appearance")]
		public ORIENTATION Orientation
		{
			get
			{
				return mOrientation;
			}
			set
			{
				mOrientation = value;
				Invalidate();
			}
		}

		[Bindable(true), DisplayName("Shadow Color"), Description("Color shadow will be drawn in"), Category("Appearance")]
		public Color ShadowColor
		{
			get
			{
				return mShadowColor;
			}
			set
			{
				mShadowColor = value;
				// Updates the existing shadow pen's color in place, so the next paint uses it
				// without building a new pen.
				mPenLineShadow.Color = value;
				Invalidate();
			}
		}

		[Bindable(true), DisplayName("Shadow"), Description("Draw shadow line beside or below the line"), Category("Appearance")]
		public bool Shadow
		{
			get
			{
				return mbShadow;
			}
			set
			{
				mbShadow = value;
				Invalidate();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			// The main line runs along the top edge for Horizontal and the left edge for
			// Vertical.
			if (mOrientation == ORIENTATION.Horizontal)
				e.Graphics.DrawLine(mPenLine, 0, 0, ClientSize.Width, 0);
			else
				e.Graphics.DrawLine(mPenLine, 0, 0, 0, ClientSize.Height);
			// The shadow sits one pixel off the main line: for a Horizontal control 100 wide, the
			// line runs from (0,0) to (100,0) and the shadow from (0,1) to (100,1).
			if (mbShadow)
			{
				switch (mOrientation)
				{
					case ORIENTATION.Horizontal: e.Graphics.DrawLine(mPenLineShadow, 0, 1, ClientSize.Width, 1); break;
					case ORIENTATION.Vertical: e.Graphics.DrawLine(mPenLineShadow, 1, 0, 1, this.ClientSize.Height); break;
				}
			}
		}


		/// <summary>
		/// Gives each pen centered alignment, which sets where the stroke falls for every line this
		/// control draws.
		/// </summary>
		private static Pen CreatePen(Color a_Color, float a_Width)
		{
			Pen pn = new Pen(a_Color, a_Width);

			pn.Alignment = PenAlignment.Center;

			return pn;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ShadowLine
			// 
			this.Name = "ShadowLine";
			this.Size = new System.Drawing.Size(8, 40);
		}
		#endregion
	}
}
