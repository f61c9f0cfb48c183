using System;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering
{
	//*************************************************************************
	/// <summary>
	/// This is a container class for PDF generation settings.  This class has no logic, 
	/// and is only used in the processing of PDF generation
	/// </summary>
	//*************************************************************************
	public class PDFPrintSettings
	{
		#region Nested Constants

		/// <summary>
		/// The explicit values start at 1, so an unassigned Library field (0) matches no member.
		/// </summary>
		public enum PDFLibrary
		{
			/// <summary>Use wPDFControl to generate the PDF file</summary>
			wPDFControl = 1,
			/// <summary>Use ByteScout PDF Component to generate the PDF file</summary>
			ByteScout = 2,
			/// <summary>Use an external 3rd party PDF Exporter to print the PDF</summary>
			External = 3
		}
		/// <summary>
		/// UseNone is 0, so a fresh settings object defaults to no encryption.
		/// </summary>
		public enum PDFSecurityKeyLength
		{
			/// <summary>The PDF Exporter will not use Encryption on the PDF</summary>
			UseNone = 0,
			/// <summary>The PDF exporter will use a 40 Bit Encryption key to encrypt the PDF</summary>
			Use40BitKey = 1,
			/// <summary>The PDF exporter will use a 128 Bit Encryption key to encrypt the PDF</summary>
			Use128BitKey = 2
		}
		public enum PDFVersion
		{
			/// <summary>
			/// The numbers are the minor version, so V13 is 3 for PDF 1.3; a default of 0 matches
			/// no member.
			/// </summary>
			V13 = 3,
			v14 = 4,
			v15 = 5,
			v16 = 6
		}

		#endregion Nested Constants

		#region Fields

		/// <summary>
		/// Every field takes its language default, so all Allow flags start false, the library and
		/// version are 0, and the JPEG quality is 0.
		/// </summary>
		private string m_strPDFFile;
		private PDFLibrary m_PDFLibrary;
		/// <summary>
		/// The quality number is passed through as given, with no range check here.
		/// </summary>
		private int m_nJPEGQuality;
		private PDFVersion m_PDFVersion;
		private string m_strReferencePrinter;
		/// <summary>
		/// Passwords are kept as plain strings in memory for as long as this object lives.
		/// </summary>
		private string m_strUserPassword;
		private string m_strOwnerPassword;
		/// <summary>
		/// Each Allow flag maps to one PDF permission and only has effect when a key length other
		/// than UseNone is chosen by the exporter.
		/// </summary>
		private bool m_bAllowPrint;
		private bool m_bAllowAssembleDocument;
		private bool m_bAllowModifyDocument;
		private bool m_bAllowExtractContent;
		private bool m_bAllowInteractiveEdit;
		private bool m_bAllowFormsFill;
		/// <summary>
		/// Full quality printing is a separate permission from AllowPrint, so both flags are needed
		/// for high quality output.
		/// </summary>
		private bool m_bAllowFullQualityPrint;
		private bool m_bAllowAccessibilityExtractContent;
		/// <summary>
		/// This value chooses between no key, a 40-bit key and a 128-bit key.
		/// </summary>
		private PDFSecurityKeyLength m_PDFSecurityKeyLength;

		#endregion Fields

		#region Properties

		/// <summary>Dots per inch the PDF pages are drawn at (X across, Y down).</summary>
		public System.Drawing.Point Resolution { get; set; } = new System.Drawing.Point(300, 300);

		/// <summary>The PDF file on disk to save the PDF to</summary>
		public string PDFFile
		{
			get { return m_strPDFFile; }
			set { m_strPDFFile = value; }
		}

		/// <summary>
		/// The PDF Library that will be used to generate the PDF file
		/// </summary>
		public PDFLibrary Library
		{
			get { return m_PDFLibrary; }
			set { m_PDFLibrary = value; }
		}

		/// <summary>
		/// The level of quality to use when embedding jpeg images inside of the PDF
		/// </summary>
		public int JPEGQuality
		{
			get { return m_nJPEGQuality; }
			set { m_nJPEGQuality = value; }
		}
		
		/// <summary>
		/// The printer to use for simulating print positioning in the PDF exporter
		/// </summary>
		public string ReferencePrinter
		{
			get { return m_strReferencePrinter; }
			set { m_strReferencePrinter = value; }
		}

		/// <summary>The user password for the PDF file</summary>
		public string UserPassword
		{
			get { return m_strUserPassword; }
			set { m_strUserPassword = value; }
		}

		/// <summary>An optional owner password for the PDF file</summary>
		public string OwnerPassword
		{
			get { return m_strOwnerPassword; }
			set { m_strOwnerPassword = value; }
		}
		/// <summary>true to allow printing, flase to disallow</summary>
		public bool AllowPrint
		{
			get { return m_bAllowPrint; }
			set { m_bAllowPrint = value; }
		}

		/// <summary>true to allow full quality printing, flase to disallow</summary>
		public bool AllowFullQualityPrint
		{
			get { return m_bAllowFullQualityPrint; }
			set { m_bAllowFullQualityPrint = value; }
		}

		/// <summary>true to allow document modification, flase to disallow</summary>
		public bool AllowModifyDocument
		{
			get { return m_bAllowModifyDocument; }
			set { m_bAllowModifyDocument = value; }
		}
		/// <summary>true to allow content extraction, flase to disallow</summary>
		public bool AllowExtractContent
		{
			get { return m_bAllowExtractContent; }
			set { m_bAllowExtractContent = value; }
		}
		/// <summary>true to allow interactive editing, flase to disallow</summary>
		public bool AllowInteractiveEdit
		{
			get { return m_bAllowInteractiveEdit; }
			set { m_bAllowInteractiveEdit = value; }
		}
		/// <summary>true to allow forms filling, flase to disallow</summary>
		public bool AllowFormsFill
		{
			get { return m_bAllowFormsFill; }
			set { m_bAllowFormsFill = value; }
		}
		/// <summary>true to allow document assembly, flase to disallow</summary>
		public bool AllowAssembleDocument
		{
			get { return m_bAllowAssembleDocument; }
			set { m_bAllowAssembleDocument = value; }
		}
		/// <summary>true to allow accessilbility content extraction, flase to disallow</summary>
		public bool AllowAccessibilityExtractContent
		{
			get { return m_bAllowAccessibilityExtractContent; }
			set { m_bAllowAccessibilityExtractContent = value; }
		}

		/// <summary>The level of security encryption to use in the pdf file</summary>
		public PDFSecurityKeyLength SecurityKeyLength
		{
			get { return m_PDFSecurityKeyLength; }
			set { m_PDFSecurityKeyLength = value; }
		}

		/// <summary>The version of pdf to use on the output file</summary>
		public PDFVersion Version 
		{
			get { return m_PDFVersion; }
			set { m_PDFVersion = value; }
		}
		#endregion
	}
}
