using System.Drawing;

namespace eldefen.Common.Controls
{
	/// <summary>
	/// The line's look as the contact forms set it: direction, line colour and width, shadow colour
	/// and the widths of the shadow and its fade.
	/// </summary>
	public partial class ShadowLine
	{
		private int mnFadeWidth;
		private int mnShadowWidth;

		public bool Horizontal
		{
			get { return Orientation == ORIENTATION.Horizontal; }
			set { Orientation = value ? ORIENTATION.Horizontal : ORIENTATION.Vertical; }
		}

		/// <summary>Colour of the line itself.</summary>
		public Color FillColor
		{
			get { return mPenLine.Color; }
			set { mPenLine = CreatePen(value, mPenLine.Width); Invalidate(); }
		}

		public int LineWidth
		{
			get { return (int)mPenLine.Width; }
			set { mPenLine = CreatePen(mPenLine.Color, value); Invalidate(); }
		}

		/// <summary>Colour of the shadow beside the line.</summary>
		public Color FadeColor
		{
			get { return mPenLineShadow.Color; }
			set { mPenLineShadow = CreatePen(value, mPenLineShadow.Width); Invalidate(); }
		}

		public int FadeWidth
		{
			get { return mnFadeWidth; }
			set { mnFadeWidth = value; Invalidate(); }
		}

		public int ShadowWidth
		{
			get { return mnShadowWidth; }
			set { mnShadowWidth = value; Invalidate(); }
		}
	}
}
