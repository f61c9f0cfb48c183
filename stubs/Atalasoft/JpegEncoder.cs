// Stand-in for Atalasoft.Imaging.Codec.JpegEncoder (Atalasoft DotImage): writes JPEG at a quality of 0-100 through GDI+.
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Atalasoft.Imaging.Codec
{
	public class JpegEncoder : ImageEncoder
	{
		private readonly int m_nQuality;

		public JpegEncoder(int quality)
		{
			m_nQuality = quality;
		}

		public int Quality
		{
			get { return m_nQuality; }
		}

		internal override void Save(Bitmap bmp, string fileName)
		{
			ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
			using (EncoderParameters parms = new EncoderParameters(1))
			{
				parms.Param[0] = new EncoderParameter(Encoder.Quality, (long)m_nQuality);
				bmp.Save(fileName, codec, parms);
			}
		}
	}
}
