using System;

namespace eldefen.Common.PDFLib
{
	/// <summary>
	/// The members wPDFEngine sets on the control.
	/// </summary>
	public partial class PDFControl
	{
		internal int m_Width;
		internal int m_Height;
		internal int m_Rotation;

		/// <summary>
		/// Graphics of the page metafile whose device context the engine draws through.
		/// </summary>
		private System.Drawing.Graphics aMetaGraphics;

		internal static PDFControl Create()
		{
			return new PDFControl();
		}

		/// <summary>
		/// Device context the page metafiles are created against.
		/// </summary>
		internal IntPtr RefDC
		{
			get { return RefCanvasHDC; }
			set { RefCanvasHDC = value; }
		}

		/// <summary>PDFAccessFlags, passed on as the permission bits.</summary>
		internal int AccessPermissions
		{
			set { aPDFEncryption = (ePDFEncryption)value; }
		}

		/// <summary>A PDFSecurityKeyLength value.</summary>
		internal int EncryptionKeyLength
		{
			set { aPDFSecurity = (value == (int)PDFSecurityKeyLength.Use128BitKey) ? ePDFSecurity.High128bit : ePDFSecurity.Std40bit; }
		}

		/// <summary>A JPEG quality of 0 to 100; 0 keeps deflate compression.</summary>
		internal int JPEGQuality
		{
			set
			{
				aJPEGCompressMode = (value <= 0) ? eJPEGCompressMode.NoJPEG
					: (value <= 10) ? eJPEGCompressMode.JPEG_10
					: (value <= 25) ? eJPEGCompressMode.JPEG_25
					: (value <= 50) ? eJPEGCompressMode.JPEG_50
					: (value <= 75) ? eJPEGCompressMode.JPEG_75
					: eJPEGCompressMode.JPEG_100;
			}
		}
	}
}
