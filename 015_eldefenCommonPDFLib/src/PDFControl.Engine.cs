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

		/// <summary>PDFAccessFlags, passed on as the engine's permission bits (ePDFEncryption);
		/// print without high-quality print allows low-quality printing only.</summary>
		internal int AccessPermissions
		{
			set
			{
				PDFAccessFlags a = (PDFAccessFlags)value;
				ePDFEncryption e = ePDFEncryption.Empty;
				if ((a & PDFAccessFlags.AF_PRINT) != 0)
					e |= ePDFEncryption.EnablePrinting | ((a & PDFAccessFlags.AF_HIGH_PRINT) != 0 ? 0 : ePDFEncryption.LowQualityPrintOnly);
				if ((a & PDFAccessFlags.AF_MODIFY) != 0)
					e |= ePDFEncryption.EnableChanging;
				if ((a & PDFAccessFlags.AF_COPY) != 0)
					e |= ePDFEncryption.EnableCopying;
				aPDFEncryption = e;
			}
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
