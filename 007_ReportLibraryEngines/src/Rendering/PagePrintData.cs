/*
 * Holds the settings used to print one report page: the page command, printer type, orientation,
 * paper choice, margins, copies, scale and centring. It also holds the text, font, colour and
 * offsets of the page-info and summary-phrase captions, plus the printer origin. Each constructor
 * sets every field to fixed defaults. They differ only in copies and margins, and each derives
 * Landscape from the page's proportions. All values are plain get/set storage, apart from the page
 * size properties, which are computed from Page on each read.
 */
using System.Drawing;
using System.Drawing.Printing;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
	public class PagePrintData
    {
        private PrintEngine.PrinterTypes m_PrinterType;
		private PageCommand m_Page;
	    private PrinterMargin m_Margins;
	    /// <summary>
	    /// Starts as the page's own orientation but can be overwritten through Landscape.
	    /// </summary>
	    private bool m_bLandscape;
		private bool m_bAutoOrient;
        private PaperSize m_PaperSize;
        private PaperSource m_PaperSource;
        private bool m_bAutoPaperSize;
		/// <summary>
		/// Page-info caption settings. The texts start null, the offsets and gap start at 0, and
		/// the colour starts black.
		/// </summary>
		private string m_strPageInfoPageNumberText;
		private string m_strPageInfoFileNumberText;
		private double m_dPageInfoOffsetFromRight;
		private double m_dPageInfoOffsetFromTop;
		private Font m_PageInfoFont;
		private Color m_PageInfoColor;
		private double m_dPageInfoMiddleGapSize;
		/// <summary>
		/// Summary-phrase caption settings, with the same null, zero and black defaults as the
		/// page-info group.
		/// </summary>
		private string m_strSummaryPhraseText;
		private double m_dSummaryPhraseOffsetFromLeft;
		private double m_dSummaryPhraseOffsetFromTop;
		private Font m_SummaryPhraseFont;
		private Color m_SummaryPhraseColor;
		private bool m_bIsTextPage;
		private int m_nTextPageNumber;
		private object m_oTag;
		/// <summary>
		/// Starts at 1.0 in every constructor.
		/// </summary>
		private double m_dScale;
		private bool m_bCenterOutput;
		private int	m_nCopies;
		/// <summary>
		/// Printer origin values start at 0 and are only changed through their setters.
		/// </summary>
		private double m_dCurrentPrinterLeftOrigin;
		private double m_dCurrentPrinterTopOrigin;

        public double CurrentPrinterLeftOrigin
        {
            get { return m_dCurrentPrinterLeftOrigin; }
            set { m_dCurrentPrinterLeftOrigin = value; }
        }
        public double CurrentPrinterTopOrigin
        {
            get { return m_dCurrentPrinterTopOrigin; }
            set { m_dCurrentPrinterTopOrigin = value; }
        }
        public double Scale
        {
            get { return m_dScale; }
            set { m_dScale = value; }
        }
        public bool CenterOutput
        {
            get { return m_bCenterOutput; }
            set { m_bCenterOutput = value; }
        }
        public PrintEngine.PrinterTypes PrinterType
        {
            get { return m_PrinterType; }
            set { m_PrinterType = value; }
        }
        public PageCommand Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }
        public PrinterMargin Margins
        {
            get { return m_Margins; }
            set { m_Margins = value; }
        }
        /// <summary>Width of the page in hundredths of an inch (the print graphics' unit).</summary>
        public float PageWidth
        {
            // Reads Page on each call. Setting Page to null makes this throw. Example: a width of
            // 8.5 gives 850.
            get { return (float)(m_Page.Width * 100.0); }
        }

        /// <summary>Height of the page in hundredths of an inch.</summary>
        public float PageHeight
        {
            // Example: a height of 11 gives 1100.
            get { return (float)(m_Page.Height * 100.0); }
        }

        /// <summary>Colour the page is filled with before its fields are drawn.</summary>
        public Color BackColor { get; set; } = Color.White;

        /// <summary>
        /// The constructors compute this with a strict comparison: an 11 x 8.5 page gives true, and
        /// a square page gives false.
        /// </summary>
        public bool Landscape
        {
            get { return m_bLandscape; }
            set { m_bLandscape = value; }
        }
        public bool AutoOrient
        {
            get { return m_bAutoOrient; }
            set { m_bAutoOrient = value; }
        }
        public PaperSize PaperSize
        {
            get { return m_PaperSize; }
            set { m_PaperSize = value; }
        }
        public PaperSource PaperSource
        {
            get { return m_PaperSource; }
            set { m_PaperSource = value; }
        }
        /// <summary>
        /// Stores the constructor's auto paper size flag. PaperSize itself starts null until it is
        /// set.
        /// </summary>
        public bool AutoPaperSize
        {
            get { return m_bAutoPaperSize; }
            set { m_bAutoPaperSize = value; }
        }
        public string PageInfoPageNumberText
        {
            get { return m_strPageInfoPageNumberText; }
            set { m_strPageInfoPageNumberText = value; }
        }
        public string PageInfoFileNumberText
        {
            get { return m_strPageInfoFileNumberText; }
            set { m_strPageInfoFileNumberText = value; }
        }
        public double PageInfoOffsetFromRight
        {
            get { return m_dPageInfoOffsetFromRight; }
            set { m_dPageInfoOffsetFromRight = value; }
        }
        public double PageInfoOffsetFromTop
        {
            get { return m_dPageInfoOffsetFromTop; }
            set { m_dPageInfoOffsetFromTop = value; }
        }
        public Font PageInfoFont
        {
            get { return m_PageInfoFont; }
            set { m_PageInfoFont = value; }
        }
        public Color PageInfoColor
        {
            get { return m_PageInfoColor; }
            set { m_PageInfoColor = value; }
        }
        public double PageInfoMiddleGapSize
        {
            get { return m_dPageInfoMiddleGapSize; }
            set { m_dPageInfoMiddleGapSize = value; }
        }
        public string SummaryPhraseText
        {
            get { return m_strSummaryPhraseText; }
            set { m_strSummaryPhraseText = value; }
        }
        public double SummaryPhraseOffsetFromLeft
        {
            get { return m_dSummaryPhraseOffsetFromLeft; }
            set { m_dSummaryPhraseOffsetFromLeft = value; }
        }
        public double SummaryPhraseOffsetFromTop
        {
            get { return m_dSummaryPhraseOffsetFromTop; }
            set { m_dSummaryPhraseOffsetFromTop = value; }
        }
        public Font SummaryPhraseFont
        {
            get { return m_SummaryPhraseFont; }
            set { m_SummaryPhraseFont = value; }
        }
        public Color SummaryPhraseColor
        {
            get { return m_SummaryPhraseColor; }
            set { m_SummaryPhraseColor = value; }
        }
        /// <summary>
        /// Starts false, with TextPageNumber at 0.
        /// </summary>
        public bool IsTextPage
        {
            get { return m_bIsTextPage; }
            set { m_bIsTextPage = value; }
        }
        public int TextPageNumber
        {
            get { return m_nTextPageNumber; }
            set { m_nTextPageNumber = value; }
        }
        /// <summary>
        /// Holds any caller object and starts null.
        /// </summary>
        public object Tag
        {
            get { return m_oTag; }
            set { m_oTag = value; }
        }
        /// <summary>
        /// Starts at 1 unless the copies constructor supplies a count.
        /// </summary>
        public int Copies
        {
            get { return m_nCopies; }
            set { m_nCopies = value; }
        }


        /// <summary>
        /// a_Page is read for its width and height, so a null page throws here. Margins is not
        /// assigned by this constructor.
        /// </summary>
        public PagePrintData(PageCommand a_Page, PrintEngine.PrinterTypes a_PrinterType,
			bool a_bAutoOrient, bool a_bAutoPaperSize)
		{
			m_Page					= a_Page;
	        m_PrinterType			= a_PrinterType;
	        // Example: width 11 and height 8.5 makes Landscape true.
	        m_bLandscape			= a_Page.Width > a_Page.Height;
	        m_bAutoOrient			= a_bAutoOrient;
	        // No paper size or source is chosen at construction.
	        m_PaperSize				= null;
	        m_PaperSource			= null;
	        m_bAutoPaperSize		= a_bAutoPaperSize;
	        m_strPageInfoPageNumberText	= null;
	        m_strPageInfoFileNumberText	= null;
	        m_dPageInfoOffsetFromRight	= 0;
	        m_dPageInfoOffsetFromTop	= 0;
	        m_PageInfoFont			= null;
	        // Both caption colours default to black, not to BackColor.
	        m_PageInfoColor			= Color.Black;
	        m_dPageInfoMiddleGapSize	= 0;
	        m_strSummaryPhraseText		= null;
	        m_dSummaryPhraseOffsetFromLeft= 0;
	        m_dSummaryPhraseOffsetFromTop	= 0;
	        m_SummaryPhraseFont		= null;
	        m_SummaryPhraseColor	= Color.Black;
	        m_bIsTextPage			= false;
	        m_nTextPageNumber		= 0;
	        m_oTag					= null;
	        // Scale 1.0 and CenterOutput false are the starting values.
	        m_dScale				= 1.0;
	        m_bCenterOutput			= false;
	        m_nCopies				= 1;
	        m_dCurrentPrinterLeftOrigin = 0;
	        m_dCurrentPrinterTopOrigin = 0;
		}

		/// <summary>
		/// Same as the first constructor, except that the copy count comes from a_Copies. That
		/// value is stored without any range check, so 0 or a negative number is kept.
		/// </summary>
		public PagePrintData(PageCommand a_Page, PrintEngine.PrinterTypes a_PrinterType,
			bool a_bAutoOrient, bool a_bAutoPaperSize, int a_Copies)
		{
			m_Page					= a_Page;
	        m_PrinterType			= a_PrinterType;
	        m_bLandscape			= a_Page.Width > a_Page.Height;
	        m_bAutoOrient			= a_bAutoOrient;
	        m_PaperSize				= null;
	        m_PaperSource			= null;
	        m_bAutoPaperSize		= a_bAutoPaperSize;
	        m_strPageInfoPageNumberText	= null;
	        m_strPageInfoFileNumberText	= null;
	        m_dPageInfoOffsetFromRight	= 0;
	        m_dPageInfoOffsetFromTop	= 0;
	        m_PageInfoFont			= null;
	        m_PageInfoColor			= Color.Black;
	        m_dPageInfoMiddleGapSize	= 0;
	        m_strSummaryPhraseText		= null;
	        m_dSummaryPhraseOffsetFromLeft= 0;
	        m_dSummaryPhraseOffsetFromTop	= 0;
	        m_SummaryPhraseFont		= null;
	        m_SummaryPhraseColor	= Color.Black;
	        m_bIsTextPage			= false;
	        m_nTextPageNumber		= 0;
	        m_oTag					= null;
	        m_dScale				= 1.0;
	        m_bCenterOutput			= false;
	        // The only difference from the first constructor.
	        m_nCopies				= a_Copies;
	        m_dCurrentPrinterLeftOrigin = 0;
	        m_dCurrentPrinterTopOrigin = 0;
		}

        /// <summary>
        /// Same defaults again, with one copy and the given margins stored.
        /// </summary>
        public PagePrintData(PageCommand a_Page, PrintEngine.PrinterTypes a_PrinterType, bool a_bAutoOrient, bool a_bAutoPaperSize, PrinterMargin a_Margins)
        {
            m_Page = a_Page;
            m_PrinterType = a_PrinterType;
            m_bLandscape = a_Page.Width > a_Page.Height;
            m_bAutoOrient = a_bAutoOrient;
            m_PaperSize = null;
            m_PaperSource = null;
            m_bAutoPaperSize = a_bAutoPaperSize;
            m_strPageInfoPageNumberText = null;
            m_strPageInfoFileNumberText = null;
            m_dPageInfoOffsetFromRight = 0;
            m_dPageInfoOffsetFromTop = 0;
            m_PageInfoFont = null;
            m_PageInfoColor = Color.Black;
            m_dPageInfoMiddleGapSize = 0;
            m_strSummaryPhraseText = null;
            m_dSummaryPhraseOffsetFromLeft = 0;
            m_dSummaryPhraseOffsetFromTop = 0;
            m_SummaryPhraseFont = null;
            m_SummaryPhraseColor = Color.Black;
            m_bIsTextPage = false;
            m_nTextPageNumber = 0;
            m_oTag = null;
            m_dScale = 1.0;
            m_bCenterOutput = false;
            // Unary plus, so this stores 1.
            m_nCopies = + 1;
            // This is the only constructor that assigns Margins.
            m_Margins = a_Margins;
            m_dCurrentPrinterLeftOrigin = 0;
            m_dCurrentPrinterTopOrigin = 0;
        }
    }
}
