using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using eldefen.Common.Controls;
using Xunit;

namespace eldefen.Tests
{
	/// <summary>
	/// PodBox and InsetBox paint straight onto their window (CreateGraphics), not in OnPaint, so
	/// DrawToBitmap shows none of it: the tests show them on a form and read the screen back.
	/// </summary>
	public class PodBoxTests
	{
		private static Bitmap ShowAndCapture(Control oControl, Size oSize)
		{
			using (var oForm = new Form())
			{
				oForm.StartPosition = FormStartPosition.Manual;
				oForm.Location = new Point(40, 40);
				oForm.Size = new Size(320, 260);
				oForm.BackColor = Color.Yellow;
				oForm.TopMost = true;
				oControl.Location = new Point(10, 10);
				oForm.Controls.Add(oControl);
				oForm.Show();
				Pump();
				// The resize makes the control rebuild and repaint its frame.
				oControl.Size = oSize;
				Pump();
				var oBitmap = new Bitmap(oSize.Width, oSize.Height);
				using (Graphics g = Graphics.FromImage(oBitmap))
					g.CopyFromScreen(oControl.PointToScreen(Point.Empty), Point.Empty, oSize);
				return oBitmap;
			}
		}

		private static void Pump()
		{
			for (int i = 0; i < 15; i++)
			{
				Application.DoEvents();
				Thread.Sleep(15);
			}
		}

		private static PodBox NewPodBox()
		{
			return new PodBox { Text = "Header", HeaderGradientColor = Color.Red, BorderGradientColor1 = Color.Blue, ForeColor = Color.White, HeaderFont = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold) };
		}

		private static bool IsRed(Color c) { return c.R > 180 && c.G < 80 && c.B < 80; }
		private static bool IsBlue(Color c) { return c.B > 180 && c.R < 80 && c.G < 80; }

		[Fact]
		public void PodBoxDrawsItsHeaderGradientAndCaption()
		{
			using (Bitmap bmp = ShowAndCapture(NewPodBox(), new Size(200, 120)))
			{
				// The header runs from HeaderGradientColor at the left to BorderGradientColor1 at the right.
				Assert.True(IsRed(bmp.GetPixel(8, 4)), bmp.GetPixel(8, 4).ToString());
				Assert.True(IsBlue(bmp.GetPixel(185, 4)), bmp.GetPixel(185, 4).ToString());
				// Below the 30 pixel header the body's own vertical gradient begins.
				Assert.False(IsRed(bmp.GetPixel(8, 34)), bmp.GetPixel(8, 34).ToString());
				// The caption is written in ForeColor inside the header.
				int nWhite = 0;
				for (int x = 2; x < 120; x++)
					for (int y = 2; y < 28; y++)
						if (bmp.GetPixel(x, y).GetBrightness() > 0.95f) nWhite++;
				Assert.True(nWhite > 20, "caption pixels: " + nWhite);
			}
		}

		[Fact]
		public void PodBoxShapeDecidesWhetherTheTopCornerIsCut()
		{
			using (Bitmap bmp = ShowAndCapture(NewPodBox(), new Size(200, 120)))
				Assert.False(IsRed(bmp.GetPixel(1, 1)), bmp.GetPixel(1, 1).ToString());
			PodBox oSquare = NewPodBox();
			oSquare.Shape = PodBox.ShapeConstants.Rectangle;
			using (Bitmap bmp = ShowAndCapture(oSquare, new Size(200, 120)))
				Assert.True(IsRed(bmp.GetPixel(1, 1)), bmp.GetPixel(1, 1).ToString());
		}

		[Fact]
		public void InsetBoxDrawsCornersRingShadowAndClient()
		{
			var oBox = new InsetBox { BackColor = Color.White, BorderGradientColor1 = Color.Green };
			using (Bitmap bmp = ShowAndCapture(oBox, new Size(200, 150)))
			{
				// The chamfered corner shows the parent's colour.
				Color oCorner = bmp.GetPixel(1, 1);
				Assert.True(oCorner.R > 200 && oCorner.G > 200 && oCorner.B < 60, oCorner.ToString());
				// The ring ends in the inside colour at the bottom.
				Color oRing = bmp.GetPixel(100, 146);
				Assert.True(oRing.G > oRing.R + 40 && oRing.G > oRing.B + 40, oRing.ToString());
				// The client area is BackColor, with the shadow darkening its top edge.
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(100, 75).ToArgb());
				Assert.True(bmp.GetPixel(100, 9).GetBrightness() < 0.9f, bmp.GetPixel(100, 9).ToString());
			}
		}

		[Fact]
		public void PodBoxDrawsItsShadowUnderTheOutline()
		{
			PodBox oBox = NewPodBox();
			oBox.BackColor = Color.Lime;
			using (Bitmap bmp = ShowAndCapture(oBox, new Size(200, 120)))
			{
				// The bottom rows lie outside the outline: the shadow's gradient darkens BackColor there,
				// and its strips are drawn below.
				Assert.True(bmp.GetPixel(50, 116).G < 240, bmp.GetPixel(50, 116).ToString());
				Assert.NotEqual(Color.Lime.ToArgb(), bmp.GetPixel(50, 118).ToArgb());
			}
		}
	}
}
