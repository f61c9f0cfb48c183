using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using Core.Common;

namespace eldefen.Common.PDFLib
{
	//
	// Registration wRTF2PDF.DLL v3
	//
	class wRTF2PDFWrap : CustomwPDFWrap
	{
		public override int SetLicenseKey(System.UInt32 Number, string Name, string Code)
		{
			return 0;
		}

		public override int InitializeEngine()
		{
			return 0;
		}

		public override void FinalizeEngine(int env)
		{
		}

		public override bool BeginDoc(int env, string fileName, bool UseStream)
		{
			return false;
		}

		public override void EndDoc(int env)
		{
		}

		public override void StartPage(int env, int Width, int Height, int Rotation)
		{
		}

		public override void EndPage(int env)
		{
		}

		public override void StartWatermark(int env, string Name, int Width, int Height)
		{
		}

		public override void EndWatermark(int env)
		{
		}

		public override void DrawWatermark(int env, string Name, int Rotation)
		{
		}

		public override IntPtr GetDC(int env)
		{
			return (IntPtr)0; // empty IntPtr struct
		}

		public override void DrawMetafile(int env, IntPtr meta, int x, int y, int w, int h, int xres, int yres)
		{
		}

		public override void DrawMetafileBuf(int env, IntPtr meta_h_global, int buflen, int x, int y, int w, int h, int xres, int yres)
		{
		}

		public override int DrawBMP(int env, int x, int y, int w, int h, IntPtr BitmapHandle)
		{
			return 0;
		}

		public override int DrawJPEG(int env, int x, int y, int w, int h, int jpeg_w, int jpeg_h, byte[] buffer, int buflen)
		{
			return 0;
		}

		public override int DrawBitmapFile(int env, int x, int y, int w, int h, string FileName)
		{
			return 0;
		}

		public override int DrawBitmapClone(int env, int x, int y, int w, int h, int BitmapID)
		{
			return 0;
		}

		public override void SetSProp(int env, int id, string Value)
		{
		}

		public override void SetIProp(int env, int id, int Value)
		{
		}

		public override void SetCallback(int env, int id, CallBack PDFCallback)
		{
		}

		public override int ExecCommand(int env, int id, int Value, string Text, int TextLen)
		{
			return 0;
		}

		public override int ExecXCommand(int env, int id, int Value, IntPtr Buffer, int BufferLen)
		{
			return 0;
		}

		public override int ExecEmbCommand(int env, int id, EmDataRec data)
		{
			return 0;
		}
	};

	//-------------------------------------------------------------------------
	// PDF file engine
	//-------------------------------------------------------------------------
	public class wPDFEngine : BasePDFEngine
	{
		#region Private Members
		private PDFControl m_PDFControl = null;
		private MemoryStream m_PDFStream = null;
		private int m_nPDFPageCount = 0;
		#endregion Private Members

		#region Constructors/Destructors
		public wPDFEngine() : this(null) { }
		public wPDFEngine(PDFSettings pdfSettings) : base(pdfSettings)
		{
			m_PDFControl = CreatePDFControl();
		}

		private static PDFControl CreatePDFControl()
		{
			return PDFControl.Create();
		}
		private static MemoryStream CreateMemoryStream()
		{
			return new MemoryStream();
		}
		#endregion Constructors/Destructors

		#region Overrides
		public override bool BeginDoc(string strFileName, IntPtr hDCRef, PDFVersion a_PDFVersion)
		{
			// A null file name continues the current document instead of starting a new file. The
			// return value reports only whether a file name was given.
			bool bCreate = (strFileName != null);

			if (bCreate)
			{
				Clear(strFileName);
			}

			// The native document is begun for a new file, or when no page has been started since
			// the last begin. Repeated null-name calls before the first page therefore begin it
			// again each time.
			if ((bCreate)
				|| (0 == this.m_nPDFPageCount))
			{
				// Passwords, permissions and key length are pushed to the control before its
				// BeginDoc call.
				ApplySecuritySettings();

				if (m_PDFControl.BeginDoc(null, bCreate))
				{
					m_PDFControl.RefDC = hDCRef;

					SetInformation(Author, string.Empty, Subject,
							Title, KeyWords);

					// The count is reset only when the native begin succeeds. On failure it keeps
					// its old value.
					this.m_nPDFPageCount = 0;
				}
			}

			return bCreate;
		}

		public override bool StartPage(int nWidth, int nHeight, bool bLandScape)
		{
			m_PDFControl.m_Width = nWidth;
			m_PDFControl.m_Height = nHeight;
			// Landscape is expressed as a 90-degree page rotation, not by swapping width and
			// height.
			m_PDFControl.m_Rotation = (bLandScape ? 90 : 0);

			m_PDFControl.StartPage();

			// Counts pages since the last successful begin. Once the count is non-zero, BeginDoc
			// with a null name no longer restarts the document.
			++this.m_nPDFPageCount;

			return true;
		}

		public override bool EndPage()
		{
			m_PDFControl.EndPage();
			return true;
		}

		public override bool EndDoc()
		{
			m_PDFControl.EndDoc();

			if (null != m_PDFStream)
			{
				// ToArray copies only the written length, not the stream's spare capacity.
				byte[] aBuf = m_PDFStream.ToArray();
				PDFFileData.FileDataSet(aBuf);
			}

			return true;
		}

		public override int DrawTransparentImage(Graphics a_Graphics, Image a_srcImage, Rectangle a_Rect,
												  int a_srcX, int a_srcY, int a_srcWidth, int a_srcHeight,
												  GraphicsUnit a_srcUnit, ImageAttributes a_ImgAttributes)
		{
			base.SetImageAttributeTransparency(a_ImgAttributes);
			Image TransparentingImage = a_srcImage;
			base.DrawTransparentImage(a_Graphics, TransparentingImage, a_Rect,
											   a_srcX, a_srcY, a_srcWidth, a_srcHeight,
											   a_srcUnit, null);

			return 0;
		}
		#endregion Overrides

		#region Private Methods
		private void ApplySecuritySettings()
		{
			// Set password protection
			m_PDFControl.UserPassword = (Protect ? UserPassword : string.Empty);
			m_PDFControl.OwnerPassword = (Protect ? OwnerPassword : string.Empty);

			// Get protection access rights value
			PDFAccessFlags a_Access = PDFAccessFlags.AF_NONE;

			// With every Allow option off, the value stays AF_NONE.
			a_Access |= (AllowCopy ? PDFAccessFlags.AF_COPY : 0);
			a_Access |= (AllowPrinting ? PDFAccessFlags.AF_PRINT : 0);
			a_Access |= (AllowModify ? PDFAccessFlags.AF_MODIFY : 0);
			// Both the plain print flag and the high-quality print flag follow AllowPrinting.
			a_Access |= (AllowPrinting ? PDFAccessFlags.AF_HIGH_PRINT : 0);

			m_PDFControl.AccessPermissions = (int)a_Access;

			// Get encryption bitlength
			PDFSecurityKeyLength a_KeyLength;

			if (!Encrypt)
			{
				a_KeyLength = PDFSecurityKeyLength.Use40BitKey;
			}
			else
			{
				a_KeyLength = Encrypt128 ? PDFSecurityKeyLength.Use128BitKey : PDFSecurityKeyLength.Use40BitKey;
			}

			// The enum's numeric value (0, 1 or 2) is what reaches the control.
			m_PDFControl.EncryptionKeyLength = (int)a_KeyLength;
		}

		private void UpdateJPEGQuality()
		{
			m_PDFControl.JPEGQuality = Settings.ImageQuality;
		}
		#endregion Private Methods

		#region IDisposable Members
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				this.DisposePdfControl();
			}
		}

		private void DisposePdfControl()
		{

		}

		#endregion IDisposable Members
	}
}
