// Stand-in for Atalasoft.Imaging.AtalaImage (Atalasoft DotImage): an image held in a System.Drawing bitmap.
using System;
using System.Drawing;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
	public partial class AtalaImage : IDisposable
	{
		private Bitmap m_bmp;

		public AtalaImage(string fileName)
		{
			// Copy the pixels so the source file is not kept locked.
			using (Image img = Image.FromFile(fileName))
			{
				m_bmp = new Bitmap(img);
				m_bmp.SetResolution(img.HorizontalResolution > 0 ? img.HorizontalResolution : 96,
				                    img.VerticalResolution > 0 ? img.VerticalResolution : 96);
			}
		}

		internal AtalaImage(Bitmap bmp)
		{
			m_bmp = bmp;
		}

		internal Bitmap Bitmap
		{
			get { return m_bmp; }
		}

		public int Width
		{
			get { return m_bmp.Width; }
		}

		public int Height
		{
			get { return m_bmp.Height; }
		}

		public Dpi Resolution
		{
			get { return new Dpi(m_bmp.HorizontalResolution, m_bmp.VerticalResolution); }
		}

		public void Save(string fileName, ImageEncoder encoder, ProgressEventHandler progress)
		{
			encoder.Save(m_bmp, fileName);
		}

		public void Dispose()
		{
			if (m_bmp != null)
				m_bmp.Dispose();
			m_bmp = null;
		}
	}
}
