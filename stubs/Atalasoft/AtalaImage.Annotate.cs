// Stand-in for Atalasoft.Imaging.AtalaImage (Atalasoft DotImage), the members the annotate viewers call: an image made
// from a bitmap with annotations burned into it, saving by file extension, and the image/bitmap conversions.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Atalasoft.Annotate;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
	public partial class AtalaImage
	{
		/// <summary>A copy of the bitmap with the annotations drawn over it (none when annotations is null).</summary>
		public AtalaImage(Bitmap bitmap, AnnotationData annotations)
		{
			m_bmp = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);
			m_bmp.SetResolution(bitmap.HorizontalResolution > 0 ? bitmap.HorizontalResolution : 96, bitmap.VerticalResolution > 0 ? bitmap.VerticalResolution : 96);
			using (Graphics g = Graphics.FromImage(m_bmp))
			{
				g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
				if (annotations != null)
					annotations.Burn(g);
			}
		}

		/// <summary>Saves in the format the file's extension names (PNG when it names none known).</summary>
		public void Save(string fileName)
		{
			Save(fileName, null);
		}

		public void Save(string fileName, ImageEncoder encoder)
		{
			if (encoder != null)
			{
				encoder.Save(m_bmp, fileName);
				return;
			}
			switch (Path.GetExtension(fileName).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg": new JpegEncoder(90).Save(m_bmp, fileName); break;
				case ".bmp": m_bmp.Save(fileName, ImageFormat.Bmp); break;
				case ".gif": m_bmp.Save(fileName, ImageFormat.Gif); break;
				case ".tif":
				case ".tiff": m_bmp.Save(fileName, ImageFormat.Tiff); break;
				default: m_bmp.Save(fileName, ImageFormat.Png); break;
			}
		}

		/// <summary>The image itself, for drawing on it or copying it with System.Drawing.</summary>
		public static implicit operator Image(AtalaImage image)
		{
			return image == null ? null : image.m_bmp;
		}

		public static explicit operator AtalaImage(Bitmap bitmap)
		{
			return bitmap == null ? null : new AtalaImage(bitmap);
		}
	}
}
