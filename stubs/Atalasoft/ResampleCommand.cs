// Stand-in for Atalasoft.Imaging.ImageProcessing.ResampleCommand (Atalasoft DotImage): resizes an image with high-quality bicubic interpolation.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Atalasoft.Imaging.ImageProcessing
{
	public class ResampleCommand
	{
		private readonly Size m_size;

		public ResampleCommand(Size destSize)
		{
			m_size = destSize;
		}

		public ImageResults Apply(AtalaImage image)
		{
			Bitmap bmp = new Bitmap(m_size.Width, m_size.Height);
			// The resolution stays, so the resampled image is smaller in inches as well as pixels.
			bmp.SetResolution((float)image.Resolution.X, (float)image.Resolution.Y);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(image.Bitmap, new Rectangle(0, 0, m_size.Width, m_size.Height));
			}
			return new ImageResults(new AtalaImage(bmp));
		}
	}
}
