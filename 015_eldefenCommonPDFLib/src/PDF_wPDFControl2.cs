/*
 * Two layers sit between callers and the PDF engine. wRTF2PDFWrap implements CustomwPDFWrap by
 * forwarding each call unchanged, some to wPDF.WPDF and the rest to the native wRTF2PDFDLL
 * imports. wPDFEngine drives a PDFControl for BasePDFEngine. BeginDoc with a file name starts a
 * fresh in-memory stream and applies the security and document-information settings. Each
 * StartPage/EndPage pair counts a page and exposes the control's Canvas, and EndDoc copies the
 * finished bytes into PDFFileData.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using Core.Common;
using System.Runtime.InteropServices;

namespace eldefen.Common.PDFLib
{
	//
	// Registration wRTF2PDF.DLL v3: the calls the managed engine (wPDF.WPDF, a stand-in for the DLL)
	// offers go to it, the others to the DLL itself.
	//
	class wRTF2PDFWrap : CustomwPDFWrap
	{
		/// <summary>
		/// Routing: the license key, watermarks, metafiles, JPEG, bitmap files, bitmap clones and
		/// the Exec commands go to the native imports. Engine start and end, documents, pages, the
		/// DC, DrawBMP, properties and callbacks go to wPDF.WPDF.
		/// </summary>
		public override int SetLicenseKey(System.UInt32 Number, string Name, string Code)
		{
			return wRTF2PDFDLL.SetLicenseKey(Number, Name, Code);
		}

		public override int InitializeEngine()
		{
			return wPDF.WPDF.WPDF_Initialize();
		}

		public override void FinalizeEngine(int env)
		{
			wPDF.WPDF.WPDF_Finalize(env);
		}

		public override bool BeginDoc(int env, string fileName, bool UseStream)
		{
			return wPDF.WPDF.WPDF_BeginDoc(env, fileName, UseStream);
		}

		public override void EndDoc(int env)
		{
			wPDF.WPDF.WPDF_EndDoc(env);
		}

		public override void StartPage(int env, int Width, int Height, int Rotation)
		{
			wPDF.WPDF.WPDF_StartPageEx(env, Width, Height, Rotation);
		}

		public override void EndPage(int env)
		{
			wPDF.WPDF.WPDF_EndPage(env);
		}

		public override void StartWatermark(int env, string Name, int Width, int Height)
		{
			wRTF2PDFDLL.StartWatermark(env, Name, Width, Height);
		}

		public override void EndWatermark(int env)
		{
			wRTF2PDFDLL.EndWatermark(env);
		}

		public override void DrawWatermark(int env, string Name, int Rotation)
		{
			wRTF2PDFDLL.DrawWatermark(env, Name, Rotation);
		}

		public override IntPtr GetDC(int env)
		{
			return wPDF.WPDF.WPDF_DC(env);
		}

		public override void DrawMetafile(int env, IntPtr meta, int x, int y, int w, int h, int xres, int yres)
		{
			wRTF2PDFDLL.DrawMetafile(env, meta, x, y, w, h, xres, yres);
		}

		public override void DrawMetafileBuf(int env, IntPtr meta_h_global, int buflen, int x, int y, int w, int h, int xres, int yres)
		{
			wRTF2PDFDLL.DrawMetafileBuf(env, meta_h_global, buflen, x, y, w, h, xres, yres);
		}

		public override int DrawBMP(int env, int x, int y, int w, int h, IntPtr BitmapHandle)
		{
			return wPDF.WPDF.WPDF_DrawBMP(env, x, y, w, h, BitmapHandle);
		}

		public override int DrawJPEG(int env, int x, int y, int w, int h, int jpeg_w, int jpeg_h, byte[] buffer, int buflen)
		{
			return wRTF2PDFDLL.DrawJPEG(env, x, y, w, h, jpeg_w, jpeg_h, buffer, buflen);
		}

		public override int DrawBitmapFile(int env, int x, int y, int w, int h, string FileName)
		{
			return wRTF2PDFDLL.DrawBitmapFile(env, x, y, w, h, FileName);
		}

		public override int DrawBitmapClone(int env, int x, int y, int w, int h, int BitmapID)
		{
			return wRTF2PDFDLL.DrawBitmapClone(env, x, y, w, h, BitmapID);
		}

		public override void SetSProp(int env, int id, string Value)
		{
			wPDF.WPDF.WPDF_SetSProp(env, id, Value);
		}

		public override void SetIProp(int env, int id, int Value)
		{
			wPDF.WPDF.WPDF_SetIProp(env, id, Value);
		}

		public override void SetCallback(int env, int id, CallBack PDFCallback)
		{
			// The callback is wrapped in a new lambda that forwards all four arguments, so the
			// engine receives that lambda and not the CallBack instance itself.
			wPDF.WPDF.WPDF_SetCallback(env, id, (e, n, b, l) => PDFCallback(e, n, b, l));
		}

		public override int ExecCommand(int env, int id, int Value, string Text, int TextLen)
		{
			return wRTF2PDFDLL.ExecCommand(env, id, Value, Text, TextLen);
		}

		public override int ExecXCommand(int env, int id, int Value, IntPtr Buffer, int BufferLen)
		{
			return wRTF2PDFDLL.ExecXCommand(env, id, Value, Buffer, BufferLen);
		}

		public override int ExecEmbCommand(int env, int id, EmDataRec data)
		{
			// Value is always 0 here, and the length passed is the marshaled size of EmDataRec
			// itself, not of any data it refers to.
			return wRTF2PDFDLL.ExecEmbCommand(env, id, 0, data, Marshal.SizeOf(data));
		}
	};

	//-------------------------------------------------------------------------
	// PDF file engine
	//-------------------------------------------------------------------------
	public class wPDFEngine : BasePDFEngine
	{
		#region Private Members
		/// <summary>
		/// Created once in the constructor and used for every document until Dispose sets it to
		/// null.
		/// </summary>
		private PDFControl m_PDFControl = null;
		/// <summary>
		/// Receives the PDF bytes; Clear replaces it for each new file name and EndDoc reads it.
		/// </summary>
		private MemoryStream m_PDFStream = null;
		/// <summary>
		/// Counts StartPage calls since the last accepted document start; BeginDoc without a name
		/// uses it to decide whether to restart.
		/// </summary>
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
			// The result only reports whether a file name was given, not whether the control
			// started a document.
			bool bCreate = (strFileName != null);

			if (bCreate)
			{
				Clear(strFileName);
			}

			// A null name restarts only while no page has been started. After two pages,
			// BeginDoc(null, ...) does nothing and returns false; before any page it reopens on
			// the current stream.
			if ((bCreate)
				|| (0 == this.m_nPDFPageCount))
			{
				// Security settings reach the control only here, so changes made later wait for
				// the next document start.
				ApplySecuritySettings();

				if (m_PDFControl.BeginDoc(null, m_PDFStream))
				{
					m_PDFControl.RefDC = hDCRef;

					SetInformation(Author, string.Empty, Subject,
							Title, KeyWords);

					// The count is reset only when the control accepted the document.
					this.m_nPDFPageCount = 0;
				}
			}

			return bCreate;
		}

		public override bool StartPage(int nWidth, int nHeight, bool bLandScape)
		{
			m_PDFControl.m_Width = nWidth;
			m_PDFControl.m_Height = nHeight;
			m_PDFControl.m_Rotation = (bLandScape ? 90 : 0);

			m_PDFControl.StartPage(nWidth, nHeight, bLandScape);
			// Canvas is valid for drawing only between StartPage and EndPage, which clears it.
			this.Canvas = m_PDFControl.Canvas;

			++this.m_nPDFPageCount;

			return true;
		}

		public override bool EndPage()
		{
			m_PDFControl.EndPage();
			this.Canvas = null;
			return true;
		}

		public override bool EndDoc()
		{
			m_PDFControl.EndDoc();

			if (null != m_PDFStream)
			{
				// ToArray copies only the bytes written, not the stream's spare capacity.
				byte[] aBuf = m_PDFStream.ToArray();
				PDFFileData.FileDataSet(aBuf);
			}

			return true;
		}

		public override int DrawTransparentImage(Graphics a_Graphics, Image a_srcImage, Rectangle a_Rect,
												  int a_srcX, int a_srcY, int a_srcWidth, int a_srcHeight,
												  GraphicsUnit a_srcUnit, ImageAttributes a_ImgAttributes)
		{
			// The attributes are adjusted in place before the base draw, which gets the same
			// image; the result is always 0.
			base.SetImageAttributeTransparency(a_ImgAttributes);
			Image TransparentingImage = a_srcImage;
			base.DrawTransparentImage(a_Graphics, TransparentingImage, a_Rect,
											   a_srcX, a_srcY, a_srcWidth, a_srcHeight,
											   a_srcUnit, a_ImgAttributes);

			return 0;
		}
		#endregion Overrides

		#region Private Methods
		/// <summary>
		/// A new file: its name is kept and the PDF is collected in a new stream until EndDoc.
		/// </summary>
		private void Clear(string strFileName)
		{
			this.FileName = strFileName;
			// Any earlier stream is replaced; EndDoc reads from whichever stream is current.
			m_PDFStream = CreateMemoryStream();
		}

		/// <summary>
		/// The document is open already, so the entries go to the engine through SetSProp.
		/// </summary>
		private void SetInformation(string strAuthor, string strCreator, string strSubject, string strTitle, string strKeyWords)
		{
			// Each entry is set through its wPDFDefines string-property id.
			m_PDFControl.SetSProp((int)wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_AUTHOR, strAuthor);
			m_PDFControl.SetSProp((int)wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_SUBJECT, strSubject);
			m_PDFControl.SetSProp((int)wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_TITLE, strTitle);
			m_PDFControl.SetSProp((int)wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_KEYWORDS, strKeyWords);
		}

		private void ApplySecuritySettings()
		{
			// Set password protection
			m_PDFControl.UserPassword = (Protect ? UserPassword : string.Empty);
			m_PDFControl.OwnerPassword = (Protect ? OwnerPassword : string.Empty);

			// Get protection access rights value
			PDFAccessFlags a_Access = PDFAccessFlags.AF_NONE;

			a_Access |= (AllowCopy ? PDFAccessFlags.AF_COPY : 0);
			a_Access |= (AllowPrinting ? PDFAccessFlags.AF_PRINT : 0);
			a_Access |= (AllowModify ? PDFAccessFlags.AF_MODIFY : 0);
			// AllowPrinting grants both the print and high-quality print flags; with only
			// AllowCopy true the result is AF_COPY alone.
			a_Access |= (AllowPrinting ? PDFAccessFlags.AF_HIGH_PRINT : 0);

			m_PDFControl.AccessPermissions = (int)a_Access;

			// Get encryption bitlength
			PDFSecurityKeyLength a_KeyLength;

			// The key is 128-bit only when Encrypt and Encrypt128 are both true; otherwise it is
			// 40-bit, including when Encrypt is false.
			if (!Encrypt)
			{
				a_KeyLength = PDFSecurityKeyLength.Use40BitKey;
			}
			else
			{
				a_KeyLength = Encrypt128 ? PDFSecurityKeyLength.Use128BitKey : PDFSecurityKeyLength.Use40BitKey;
			}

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
			// The base class is disposed first; the control is released only on an explicit
			// Dispose, not from a finalizer.
			base.Dispose(disposing);

			if (disposing)
			{
				this.DisposePdfControl();
			}
		}

		private void DisposePdfControl()
		{
			// Ends an open document and releases the engine environment.
			if (m_PDFControl != null)
			{
				m_PDFControl.Dispose();
				// Nulling the field makes a second Dispose skip the control.
				m_PDFControl = null;
			}
		}

		#endregion IDisposable Members
	}
}
