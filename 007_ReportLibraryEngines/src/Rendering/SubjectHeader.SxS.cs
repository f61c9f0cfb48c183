using System.Drawing;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering
{
	public partial class SubjectHeader
	{
		/// <summary>Widens the suggested value label to its text (at least 112), which moves the button after it.</summary>
		private void ResizeLabelBySuggestion()
		{
			Size size = TextRenderer.MeasureText(this.m_SuggestedPrice ?? "", this.labelValueFont);
			this.suggestedValueLabel.Width = System.Math.Max(112, size.Width);
		}
	}

	/// <summary>Images of the rendering parts.</summary>
	internal static class Resources
	{
		private static Image s_DownArrow;

		/// <summary>A 16x16 black down arrow (the suggested value drop button).</summary>
		public static Image DownArrow
		{
			get
			{
				if (s_DownArrow == null)
				{
					Bitmap bitmap = new Bitmap(16, 16);
					using (Graphics g = Graphics.FromImage(bitmap))
						g.FillPolygon(Brushes.Black, new[] { new Point(3, 5), new Point(13, 5), new Point(8, 11) });
					s_DownArrow = bitmap;
				}
				return s_DownArrow;
			}
		}
	}
}
