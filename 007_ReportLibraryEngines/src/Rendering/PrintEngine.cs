#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.PDFLib;

using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

#endregion

namespace ReportLibrary.Engines.Rendering
{
	//
	// A class containing the event arguments for the print engine's
	// begin and end events.
	//

	public class PrintEngineEventArgs : PrintEventArgs
	{
		public bool Result;
		public int TotalPages;

		public PrintEngineEventArgs ( )
		{
		}

		public PrintEngineEventArgs ( bool a_Result, int a_TotalPages )
		{
			Result = a_Result;
			TotalPages = a_TotalPages;
		}
	}

	//
	// A class used to hand print parameters to print operations if they are
	// occurring as a background thread -- which occurs for PDF file writing ops,
	// for example.
	//

	public class PrintParams
	{
		public string JobTitle;
		public List <PagePrintData> PagesToPrint;
		public Dictionary <PrintEngine.PrinterTypes, PrinterSettings> Printers;
		public PDFPrintSettings PDFSettings;
		public bool Result;
	}

	//
	// A class to handle printing frm the report engine.
	//

	public class PrintEngine
	{
		#region private definitions

		[DllImport ("gdi32.dll")]
		private static extern IntPtr CreateDC (string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

		[DllImport ("gdi32.dll")]
		private static extern bool DeleteDC (IntPtr hdc);

		#endregion

		#region public definitions

		//
		// An enumeration containing the types of printer used by the engine
		//

		public enum PrinterTypes
		{
			Main, Photo, PDF, Fax
		}

		#endregion

		#region delegates

		//
		// Prototypes to define printing events
		//

		public delegate void OnPrintEngineBeginHandler ( PrintEngineEventArgs e );
		public delegate void OnPrintEngineEndHandler ( PrintEngineEventArgs e );
		public delegate void OnBeginPrintHandler ( PrintEventArgs e );
		public delegate void OnPrintPageHandler ( PagePrintData ePagePrintData, PrintPageEventArgs e );
		public delegate void OnEndPrintHandler ( PrintEventArgs e );

		#endregion

		#region event declarations

		//
		// PrintEngineBegin and PrintEngineEnd -- when printing starts and ends
		//

		public event OnPrintEngineBeginHandler OnPrintEngineBegin;
		public event OnPrintEngineEndHandler OnPrintEngineEnd;

		//
		// BeginPrint
		//

		public event OnBeginPrintHandler OnBeginPrint;

		//
		// PrintPage
		//

		public event OnPrintPageHandler OnPrintPageBegin;

		//
		// PrintPage
		//

		public event OnPrintPageHandler OnPrintPageEnd;

		//
		// EndPrint
		//

		public event OnEndPrintHandler OnEndPrint;

		//
		// static initializer
		//

		static PrintEngine ( )
		{
			sw = new Stopwatch ( );
			sw.Reset ( );
			sw.Start ( );
		}

		#endregion

		#region event accessors

		//
		// Throw the PrintEngineBegin event
		//

		internal void PrintEngineBegin ( PrintEngineEventArgs e )
		{
			if ( OnPrintEngineBegin != null )
				OnPrintEngineBegin ( e );
		}

		//
		// Throw the PrintEngineEnd event
		//

		internal void PrintEngineEnd ( PrintEngineEventArgs e )
		{
			if ( OnPrintEngineEnd != null )
				OnPrintEngineEnd ( e );
		}

		//
		// BeginPrint
		//

		internal void BeginPrint ( PrintEventArgs e )
		{
			if ( OnBeginPrint != null )
				OnBeginPrint ( e );
		}

		//
		// PrintPageBegin
		//

		internal void PrintPageBegin ( PagePrintData ePagePrintData, PrintPageEventArgs e )
		{
			if ( OnPrintPageBegin != null )
				OnPrintPageBegin ( ePagePrintData, e );
		}

		//
		// PrintPageEnd
		//

		internal void PrintPageEnd ( PagePrintData ePagePrintData, PrintPageEventArgs e )
		{
			if ( OnPrintPageEnd != null )
				OnPrintPageEnd ( ePagePrintData, e );
		}

		//
		// EndPrint
		//

		public void EndPrint ( PrintEventArgs e )
		{
			if ( OnEndPrint != null )
				OnEndPrint ( e );
		}

		#endregion

		#region public instance properties

		//
		// Get the thread used to do printing when a thread-based proc is used
		// instead of the caller's thread.
		//

		public Thread PrintThread
		{
			get
			{
				return m_PrintThread;
			}
		}

		//
		// Get/Set whether the printer centers the output the margins
		//

		public bool CenterOutput
		{
			get
			{
				return ( m_bCenterWidth );
			}

			set
			{
				m_bCenterWidth = value;
			}
		}

		//
		// m_Engine:  Indicates a reference to the report engine that the instance
		// will use to provide rendering of the pages
		//

		public ReportEngine Engine
		{
			get
			{
				return ( m_Engine );
			}

			set
			{
				m_Engine = value;
			}
		}

		//
		// m_bForceFitToPageScale:  Indicates whether the print engine forces the
		// scale so that the final output fits on the page.
		//

		public bool ForceFitToPageScale
		{
			get
			{
				return ( m_bForceFitToPageScale );
			}

			set
			{
				m_bForceFitToPageScale = value;
			}
		}

		//
		// m_dScale:  Indicates the scale at which fields are rendered.
		//

		public double Scale
		{
			get
			{
				return ( m_dScale );
			}

			set
			{
				m_dScale = value;
			}
		}

		//
		// m_dPhotoPrinterScale:  Indicates the scale at which fields are rendered
		//

		public double PhotoPrinterScale
		{
			get
			{
				return ( m_dPhotoPrinterScale );
			}

			set
			{
				m_dPhotoPrinterScale = value;
			}
		}

		//
		// m_dMainPrinterScale:  Indicates the scale at which fields are rendered
		//

		public double MainPrinterScale
		{
			get
			{
				return ( m_dMainPrinterScale );
			}

			set
			{
				m_dMainPrinterScale = value;
			}
		}

		//
		// m_PhotoPrinterMargins:  Indicates the margin information associated with
		// the photo printer
		//

		public PrinterMargin PhotoPrinterMargins
		{
			get
			{
				return ( m_PhotoPrinterMargins );
			}

			set
			{
				m_PhotoPrinterMargins = value;
			}
		}

		//
		// m_MainPrinterMargins:  Indicates the margin information associated with
		// the main printer
		//

		public PrinterMargin MainPrinterMargins
		{
			get
			{
				return ( m_MainPrinterMargins );
			}

			set
			{
				m_MainPrinterMargins = value;
			}
		}

		//
		// m_DefaultDocumentMargins:  Indicates the margin information associated with
		// the document printer when values indicated are not above available limits.
		//

		public PrinterMargin DefaultDocumentMargins
		{
			get
			{
				return ( m_DefaultDocumentMargins );
			}

			set
			{
				m_DefaultDocumentMargins = value;
			}
		}

		//
		// m_CurrentPrinterMargins:  Indicates the margin information associated with
		// the currently printing printer.  This is the same as one of the other
		// values of margins, and it just holds a convenience reference.
		//

		public PrinterMargin CurrentPrinterMargins
		{
			get
			{
				return ( m_CurrentPrinterMargins );
			}

			set
			{
				m_CurrentPrinterMargins = value;
			}
		}

		//
		// m_strJobTitle:  A string containing the job's title that we're printing.
		//

		/// <summary>The file a job written to a file (a PDF) is saved under, as chosen in the save dialog.</summary>
		public string SaveFileName { get; set; }

		public string JobTitle
		{
			get
			{
				return ( m_strJobTitle );
			}

			set
			{
				m_strJobTitle = value;
			}
		}

		#endregion

		#region private instance properties

		//
		// m_CurrentlyPrintingPages:  Used in the print method to hold a list of pages
		// that we're working with.  We could pass this along as an argument to the
		// print page function through the 'sender' argument, but this is less
		// code-ish to deal with.
		//

		private List <PagePrintData> CurrentlyPrintingPages
		{
			get
			{
				return ( m_CurrentlyPrintingPages );
			}

			set
			{
				m_CurrentlyPrintingPages = value;
			}
		}

		//
		// m_CurrentPrintDisplayOrder:  An array list that we use to manage which
		// pages are currently being printed.
		//

		public List <PageCommand> CurrentPrintDisplayOrder
		{
			get
			{
				return ( m_CurrentPrintDisplayOrder );
			}

			set
			{
				m_CurrentPrintDisplayOrder = value;
			}
		}

		//
		// m_iCurrentPageNumber:  Temporary variable to track page numbers for display lists.
		//

		private int CurrentPageNumber
		{
			get
			{
				return ( m_iCurrentPageNumber );
			}

			set
			{
				m_iCurrentPageNumber = value;
			}
		}

		#endregion

		#region public accessor/instance variable members

		//
		// m_bPrintBackgroundColorsOnFields:  Indicates whether the print engine allows
		// field backgrounds to be printed if any are defined.
		//

		public bool PrintBackgroundColorsOnFields
		{
			get
			{
				return ( m_bPrintBackgroundColorsOnFields );
			}

			set
			{
				m_bPrintBackgroundColorsOnFields = value;
			}
		}

		//
		// m_bForceBorderLineAroundSelectableImages:  Indicates whether to draw a border
		// around any objects that have a selection image type.
		//

		public bool ForceBorderLineAroundSelectableImages
		{
			get
			{
				return ( m_bForceBorderLineAroundSelectableImages );
			}

			set
			{
				m_bForceBorderLineAroundSelectableImages = value;
			}
		}

		//
		// m_WaterMarkData:  Contains the watermark to use for output.
		//

		public WaterMark WaterMarkData
		{
			get
			{
				return ( m_WaterMarkData );
			}

			set
			{
				m_WaterMarkData = value;
			}
		}

		//
		// m_WaterMarkOnBottom:  Indicates whether or not to put the watermark on
		// the bottom instead of the top
		//

		public bool WaterMarkOnBottom
		{
			get
			{
				return ( m_WaterMarkOnBottom );
			}

			set
			{
				m_WaterMarkOnBottom = value;
			}
		}

		//
		// m_dCurrentPrinterLeftOrigin:  Indicates the value of the left origin of
		// the printer when we're rendering.
		//

		public double CurrentPrinterLeftOrigin
		{
			get
			{
				return ( m_dCurrentPrinterLeftOrigin );
			}

			set
			{
				m_dCurrentPrinterLeftOrigin = value;
			}
		}

		//
		// m_dCurrentPrinterTopOrigin:  Indicates the value of the top origin of
		// the printer when we're rendering.
		//

		public double CurrentPrinterTopOrigin
		{
			get
			{
				return ( m_dCurrentPrinterTopOrigin );
			}
			set
			{
				m_dCurrentPrinterTopOrigin = value;
			}
		}

		//
		// m_dCurrentPrinterPrintableWidth:  Indicates the maximum printable region
		// width of the currently printing printer.
		//

		public double CurrentPrinterPrintableWidth
		{
			get
			{
				return ( m_dCurrentPrinterPrintableWidth );
			}
			set
			{
				m_dCurrentPrinterPrintableWidth = value;
			}
		}

		//
		// m_dCurrentPrinterPrintableHeight:  Indciates the maximum printable value
		// of the currently printing printer.
		//

		public double CurrentPrinterPrintableHeight
		{
			get
			{
				return ( m_dCurrentPrinterPrintableHeight );
			}
			set
			{
				m_dCurrentPrinterPrintableHeight = value;
			}
		}

		#endregion

		#region private instance variable members

		private ReportEngine m_Engine;
		private bool m_bForceFitToPageScale;
		private double m_dScale;
		private PrinterMargin m_DefaultDocumentMargins;
		private PrinterMargin m_CurrentPrinterMargins;
		private PrinterMargin m_MainPrinterMargins;
		private PrinterMargin m_PhotoPrinterMargins;
		private double m_dMainPrinterScale;
		private double m_dPhotoPrinterScale;
		private bool m_bCenterWidth;
		private string m_strJobTitle;
		private List <PagePrintData> m_CurrentlyPrintingPages;
		private List <PageCommand> m_CurrentPrintDisplayOrder;
		private int m_iCurrentPageNumber;
		private bool m_bPrintBackgroundColorsOnFields;
		private bool m_bForceBorderLineAroundSelectableImages;
		private WaterMark m_WaterMarkData;
		private bool m_WaterMarkOnBottom;
		private double m_dCurrentPrinterLeftOrigin;
		private double m_dCurrentPrinterTopOrigin;
		private double m_dCurrentPrinterPrintableWidth;
		private double m_dCurrentPrinterPrintableHeight;

		//
		// m_PrintThread: Used to operate a print job on its own thread.
		//

		private Thread m_PrintThread = null;

		//
		// m_bPrintSuccess:  A boolean variable that keeps track of whether the
		// print operation was successful.
		//

		private bool m_bPrintSuccess;

		//
		// sw:  A stopwatch started when the class is first used.
		//

		private static Stopwatch sw;

		#endregion

		#region constructor and finalizer

		//
		// Constructor:  This member creates the print engine and sets it up.  If there are
		// any errors in the information passed, an exception will be thrown.
		//

		public PrintEngine ( ReportEngine a_ReportEngine, double a_dScale, bool a_bAutoScale, bool a_bPrintBackgroundColorsOnFields, PrinterMargin a_DefaultMargins )
		{
			m_Engine = a_ReportEngine;
			m_dScale = a_dScale;
			m_bForceFitToPageScale = a_bAutoScale;
			m_bPrintBackgroundColorsOnFields = a_bPrintBackgroundColorsOnFields;
			m_DefaultDocumentMargins = a_DefaultMargins;
		}

		#endregion

		#region helper methods

		//
		// GetCurrentlyPrintingPagePrintData:  This member returns the currently printing
		// page's print data.
		//

		private PagePrintData GetCurrentlyPrintingPagePrintData ( )
		{
			// Indexes by position, so m_iCurrentPageNumber must be between 0 and Count - 1.
			// PrintPages resets it to 0 before printing starts.
			return ( CurrentlyPrintingPages [ m_iCurrentPageNumber ] );
		}

		//
		// IncrementCurrentPrintingPageNumber:  This member increments the current
		// printing page number if there are more pages to print.  It returns a
		// boolean value that indicates whether there are more pages to print.
		//

		private bool IncrementCurrentPrintingPageNumber ( )
		{
			int iCurrentPageNumber = m_iCurrentPageNumber;

			// Advances only while a later page exists. On the last page the number stays put and
			// false is returned, which ends the job.
			if ( iCurrentPageNumber < ( m_CurrentlyPrintingPages.Count - 1 ) )
			{
				m_iCurrentPageNumber = iCurrentPageNumber + 1;
				return ( true );
			}
			else
				return ( false );
		}

		#endregion

		#region actual printing event methods

		//
		// InternalPrintPage:  This member is responsible for printing a page, and
		// in particular, physically drawing the field on the page.  It takes two
		// arguments: sender is unused and e contains the event arguments and is
		// used to allow us to do actual printing.
		//

		private void InternalPrintPage ( object sender, PrintPageEventArgs e )
		{
			PagePrintData a_PagePrintData = GetCurrentlyPrintingPagePrintData ( );

			PrintPageBegin ( a_PagePrintData, e );
			RenderPage ( e.Graphics, a_PagePrintData, RenderFlagsTypes.Printing, null );
			PrintPageEnd ( a_PagePrintData, e );

			// PrintDocument raises PrintPage again only while HasMorePages is true, so this one
			// call drives the page loop.
			e.HasMorePages = IncrementCurrentPrintingPageNumber ( );
		}

		//
		// QueryPageSettings:  This member adjusts the page settings for the page we're
		// dealing with.
		//

		private void QueryPageSettings ( object sender, QueryPageSettingsEventArgs e )
		{
			// QueryPageSettings fires before each PrintPage, so this reads the same page that
			// InternalPrintPage will draw next.
			PagePrintData a_PagePrintData = CurrentlyPrintingPages [ m_iCurrentPageNumber ];

			// Only a page strictly wider than tall goes landscape. A square page prints portrait.
			bool bPrintsLandscape = ( a_PagePrintData.PageWidth > a_PagePrintData.PageHeight );
			e.PageSettings.Landscape = bPrintsLandscape;
		}

        //
        // RenderPage:  This method is responsible for rendering a page onto a graphics
        // contextual device -- creating the view that the user actually sees.
        //

        private void RenderPage ( Graphics a_Graphics, PagePrintData a_PagePrintData, RenderFlagsTypes a_RenderFlags, PDFWriter a_PDFWriter )
        {
            // The page background is filled before the layers so that fields draw on top of it
            // rather than being hidden by it.
            using ( Brush backColCanvas = new SolidBrush ( a_PagePrintData.BackColor ) )
            {
                a_Graphics.FillRectangle ( backColCanvas, 0, 0, a_PagePrintData.PageWidth, a_PagePrintData.PageHeight );
            }

            RenderPageLayers ( a_Graphics, a_PagePrintData, a_RenderFlags, a_PDFWriter );
        }

        //
        // RenderPageLayers:  This method actually renders the fields on the page.
        //

        private void RenderPageLayers ( Graphics a_Graphics, PagePrintData a_PagePrintData, RenderFlagsTypes a_RenderFlags, PDFWriter a_PDFWriter )
        {
            a_Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            a_Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            bool bPrintBackgroundColorsOnFields = m_bPrintBackgroundColorsOnFields;

            // Design and on-screen rendering always show field backgrounds. The
            // PrintBackgroundColorsOnFields setting only governs printed output.
            if ( ( a_RenderFlags == RenderFlagsTypes.TemplateDesign ) || ( a_RenderFlags == RenderFlagsTypes.Rendering ) )
                bPrintBackgroundColorsOnFields = true;

            bool bForceDrawBorderLinesAroundImageFields = m_bForceBorderLineAroundSelectableImages;
            // In template design, borders are always drawn around image fields, whatever the
            // instance setting says.
            if ( a_RenderFlags == RenderFlagsTypes.TemplateDesign )
                bForceDrawBorderLinesAroundImageFields = true;

            PageCommand a_PageCommand = a_PagePrintData.Page;
            PageRenderer.DrawPage ( a_Graphics, a_PageCommand, 100f, bPrintBackgroundColorsOnFields, null );
        }

		//
		// PrintPages:  This method is the actual meat of the work done to
		// print the output to a printer.
		//

		private bool PrintPages ( List <PagePrintData> a_PagesToPrint, PrinterSettings a_PrinterSettings, PrinterTypes a_PrinterType, PDFPrintSettings a_PDFSettings )
		{
			// The PDF printer writes the pages into the PDF file of the settings.
			if ( a_PrinterType == PrinterTypes.PDF && a_PDFSettings != null )
				return ( PrintPagesToPDF ( a_PagesToPrint, a_PDFSettings ) );

			try
			{
                // The display order is rebuilt for every job. EndPrint reports its Count as the
                // total page count.
                CurrentPrintDisplayOrder = new List <PageCommand> ( );

                foreach ( PagePrintData a_PagePrintData in a_PagesToPrint )
                    CurrentPrintDisplayOrder.Add ( a_PagePrintData.Page );

                CurrentlyPrintingPages = a_PagesToPrint;

                // Reset before Print, because QueryPageSettings and InternalPrintPage both index
                // pages by this number.
                m_iCurrentPageNumber = 0;

                using ( PrintDocument a_PrintDocument = new PrintDocument ( ) )
                {
                    // With OriginAtMargins false, drawing coordinates are not shifted by the
                    // document margins, so the engine's own margin origins apply instead.
                    a_PrintDocument.OriginAtMargins = false;

                    a_PrintDocument.BeginPrint += new PrintEventHandler ( BeginPrint );
                    a_PrintDocument.EndPrint += new PrintEventHandler ( EndPrint );

                    a_PrintDocument.PrintPage += new PrintPageEventHandler ( InternalPrintPage );
                    a_PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler ( QueryPageSettings );
                    // StandardPrintController prints without showing the default progress dialog.
                    a_PrintDocument.PrintController = new StandardPrintController ( );

                    a_PrintDocument.DocumentName = m_strJobTitle;

                    try
                    {
                        a_PrintDocument.PrinterSettings = a_PrinterSettings;

                        m_bPrintSuccess = true;
                        a_PrintDocument.Print ( );
                    }
                    catch ( Exception a_Exception )
                    {
                        // A failure inside Print is only written to the debug output. It does not
                        // reach the outer handler, but it makes this method return false.
                        Debug.WriteLine ( "Error in print operation:  " + a_Exception.Message );
                        m_bPrintSuccess = false;
                        return ( false );
                    }

                    m_bPrintSuccess = true;
                }
			}
			catch ( Exception a_Exception )
			{
				MessageBox.Show ( a_Exception.Message, "Printing exception", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return ( false );
			}

			return ( true );
		}

		//
		// PrintPagesToPDF:  Writes the pages, one PDF page each at the page's size, through the
		// PDF library the settings name.
		//

		private bool PrintPagesToPDF ( List <PagePrintData> a_PagesToPrint, PDFPrintSettings a_PDFSettings )
		{
			CurrentPrintDisplayOrder = new List <PageCommand> ( );
			foreach ( PagePrintData a_PagePrintData in a_PagesToPrint )
				CurrentPrintDisplayOrder.Add ( a_PagePrintData.Page );
			CurrentlyPrintingPages = a_PagesToPrint;
			m_bPrintSuccess = false;

			using ( PDFWriter writer = new PDFWriter ( ( eldefen.Common.PDFLib.PDFLibrary ) a_PDFSettings.Library ) )
			{
				writer.ReferencePrinterName = a_PDFSettings.ReferencePrinter ?? "";
				writer.UserPassword = a_PDFSettings.UserPassword;
				writer.OwnerPassword = a_PDFSettings.OwnerPassword;
				if ( !writer.BeginDoc ( a_PDFSettings.PDFFile ) )
					return ( false );

				BeginPrint ( this, new PrintEventArgs ( ) );
				foreach ( PagePrintData a_PagePrintData in a_PagesToPrint )
				{
					// PDF pages are measured in points; the page is drawn in hundredths of an inch.
					if ( !writer.StartPage ( ( int ) Math.Round ( a_PagePrintData.Page.Width * 72 ), ( int ) Math.Round ( a_PagePrintData.Page.Height * 72 ), false ) )
						return ( false );
					System.Drawing.Drawing2D.GraphicsState state = writer.Canvas.Save ( );
					writer.Canvas.ScaleTransform ( 0.72f, 0.72f );
					RenderPage ( writer.Canvas, a_PagePrintData, RenderFlagsTypes.Printing, writer );
					writer.Canvas.Restore ( state );
					writer.EndPage ( );
				}
				m_bPrintSuccess = writer.EndDoc ( );
				EndPrint ( this, new PrintEventArgs ( ) );
			}
			return ( m_bPrintSuccess );
		}

		#endregion

		#region event handlers

		//
		// EndPrint:  This method is called when the printing job is closed.
		//

		private void EndPrint ( object sender, PrintEventArgs e )
		{
            PrintEngineEventArgs ePrintEventArgs = new PrintEngineEventArgs ( m_bPrintSuccess, m_CurrentPrintDisplayOrder.Count );
            PrintEngineEnd ( ePrintEventArgs );
        }

        //
        // BeginPrint:  This method is called when the printing job is opened.
        //

        private void BeginPrint ( object sender, PrintEventArgs e )
        {
            PrintEngineEventArgs ePrintEventArgs = new PrintEngineEventArgs ( false, 0 );
            PrintEngineBegin ( ePrintEventArgs );
        }

        #endregion

        #region methods

		//
		// Print:  This member is responsible for actually printing the file.
		//

		public bool Print ( string a_strJobTitle, List <PagePrintData> a_PagesToPrint,
			  Dictionary <PrinterTypes, PrinterSettings> a_Printers )
		{
			return ( Print ( a_strJobTitle, a_PagesToPrint, a_Printers, null, false ) );
		}

		//
		// Print: This member is responsible for actually printing the file with a
		// set of PDF Print Settings
		//

		public bool Print ( string a_strJobTitle, List <PagePrintData> a_PagesToPrint,
			  Dictionary <PrinterTypes, PrinterSettings> a_Printers, PDFPrintSettings a_PDFSettings, bool a_UseThreadProc )
		{
			// These checks run before any printer state is changed. They throw on null margins, a
			// null printer map, a null or empty page list, or a null settings value.
			m_strJobTitle = a_strJobTitle;

			if ( m_DefaultDocumentMargins == null )
				throw new Exception ( "Printer margins cannot be null!" );

			if ( a_Printers == null )
				throw new Exception ( "Printers was null and we need actual printers to work to print.  Prossibly this should mean that the printers are unavailable." );

			if ( a_PagesToPrint == null || a_PagesToPrint.Count == 0 )
				throw new Exception ( "There were no pages to print." );

			foreach ( KeyValuePair <PrinterTypes, PrinterSettings> kvpPair in a_Printers )
			{
				PrinterSettings a_PrinterSettings = kvpPair.Value;
				PrinterTypes a_PrinterType = kvpPair.Key;

				if ( a_PrinterSettings == null )
					throw new Exception ( "A PrinterSettings object was null in value field -- this shouldn't happen." );

				// Each printer type sets the shared margin, scale and origin fields in turn. When
				// several printers are given, the last one handled decides the values.
				if ( a_PrinterType == PrinterTypes.Main )
				{
					m_bCenterWidth = false;
					PrinterResolution a_PrinterResolution = a_PrinterSettings.DefaultPageSettings.PrinterResolution;

					int iPaperWidth = a_PrinterSettings.DefaultPageSettings.PaperSize.Width;
					int iPaperHeight = a_PrinterSettings.DefaultPageSettings.PaperSize.Height;

					if ( m_MainPrinterMargins != null )
						m_CurrentPrinterMargins = m_MainPrinterMargins;
					else
						m_CurrentPrinterMargins = m_DefaultDocumentMargins;

					m_dScale = 1.0;

					// Resolution is divided by 100 because PaperSize is given in hundredths of an
					// inch. For example, at 600 dpi the factor is 6, and a paper width of 850 with
					// a left margin of 25 gives a printable width of (850 - 50) * 6 = 4800 device
					// units.
					float fXScaleFactor = ( float ) a_PrinterResolution.X / 100f;
					float fYScaleFactor = ( float ) a_PrinterResolution.Y / 100f;

					// When PDF settings are given, the PDF resolution replaces the printer's own
					// resolution even for the main printer.
					if ( a_PDFSettings != null )
					{
						fXScaleFactor = a_PDFSettings.Resolution.X / 100f;
						fYScaleFactor = a_PDFSettings.Resolution.Y / 100f;
					}

                    m_dCurrentPrinterLeftOrigin = ( int ) ( m_CurrentPrinterMargins.Left * fXScaleFactor );
                    m_dCurrentPrinterTopOrigin = ( int ) ( m_CurrentPrinterMargins.Top * fYScaleFactor );

                    // The left and top margins are applied twice, so they also stand in for the
                    // right and bottom margins.
                    m_dCurrentPrinterPrintableWidth = ( int ) ( ( iPaperWidth - 2.0 * m_CurrentPrinterMargins.Left ) * fXScaleFactor );
                    m_dCurrentPrinterPrintableHeight = ( int ) ( ( iPaperHeight - 2.0 * m_CurrentPrinterMargins.Top ) * fYScaleFactor );

					// Output is centred only when the main printer is the only printer given.
					if ( a_Printers.Count == 1 )
						m_bCenterWidth = true;
				}
				else
				if ( a_PrinterType == PrinterTypes.Photo )
				{
					m_bCenterWidth = false;

					if ( m_PhotoPrinterMargins != null )
						m_CurrentPrinterMargins = m_PhotoPrinterMargins;
					else
						m_CurrentPrinterMargins = m_DefaultDocumentMargins;

					// Only the margins and scale are set for the photo printer. The origin and
					// printable size keep whatever values they already had.
					m_dScale = m_dPhotoPrinterScale;
				}
				else
				if ( a_PrinterType == PrinterTypes.PDF )
				{
					m_bCenterWidth = false;

					System.Diagnostics.Debug.Assert ( a_PDFSettings != null );

					int iPaperWidth = a_PDFSettings.Resolution.X;
					int iPaperHeight = a_PDFSettings.Resolution.Y;

					// PDF output always uses fixed 0.25 margins and ignores every configured
					// margin.
					m_CurrentPrinterMargins = new PrinterMargin ( 0.25, 0.25, 0.25, 0.25 );

					m_dScale = 1.0;

					float fXScaleFactor = a_PDFSettings.Resolution.X / 100f;
					float fYScaleFactor = a_PDFSettings.Resolution.Y / 100f;

					m_dCurrentPrinterLeftOrigin = ( int ) ( m_CurrentPrinterMargins.Left * fXScaleFactor );
					m_dCurrentPrinterTopOrigin = ( int ) ( m_CurrentPrinterMargins.Top * fYScaleFactor );

					// Here the resolution itself is used as the paper size, and only the margin is
					// scaled. This differs from the main printer's formula.
					m_dCurrentPrinterPrintableWidth = ( int ) ( iPaperWidth - 2.0 * m_CurrentPrinterMargins.Left * fXScaleFactor );
					m_dCurrentPrinterPrintableHeight = ( int ) ( iPaperHeight - 2.0 * m_CurrentPrinterMargins.Top * fYScaleFactor );
				}
			}

			if ( a_UseThreadProc == false )
			{
                using ( PrintDocument pdPrinter = new PrintDocument ( ) )
                {
                    pdPrinter.QueryPageSettings += new QueryPageSettingsEventHandler ( QueryPageSettings );
                    pdPrinter.BeginPrint += new PrintEventHandler ( BeginPrint );
                    pdPrinter.EndPrint += new PrintEventHandler ( EndPrint );

                    // Printer settings are copied only when exactly one printer is given.
                    // Otherwise the new PrintDocument's default printer settings are used.
                    if ( a_Printers.Count == 1 )
                    {
                        foreach ( PrinterSettings a_PrinterSettings in a_Printers.Values )
                        {
                            pdPrinter.PrinterSettings = a_PrinterSettings;
                            break;
                        }
                    }

                    // The return value is not checked here, and Print still returns true. A single
                    // printer prints as its own type (the PDF printer to the PDF file).
                    PrinterTypes ePrinterType = PrinterTypes.Main;
                    if ( a_Printers.Count == 1 )
                        foreach ( PrinterTypes eType in a_Printers.Keys )
                            ePrinterType = eType;
                    PrintPages ( a_PagesToPrint, pdPrinter.PrinterSettings, ePrinterType, a_PDFSettings );
                }
			}
			else
			{
				PrintParams pPrintThreadParams = new PrintParams ( );
				pPrintThreadParams.JobTitle = a_strJobTitle;
				pPrintThreadParams.PagesToPrint = a_PagesToPrint;
				pPrintThreadParams.Printers = a_Printers;
				pPrintThreadParams.PDFSettings = a_PDFSettings;

				// The thread is a foreground thread, so the process stays alive until the job
				// finishes. Print returns true at once, and the outcome is written to
				// PrintParams.Result.
				m_PrintThread = new Thread ( new ParameterizedThreadStart ( PrintThreadProc ) );
				m_PrintThread.IsBackground = false;
				m_PrintThread.Start ( pPrintThreadParams );
			}

			return ( true );
		}

		//
		// PrintThreadProc: This member allows us to call the PrintPages method in its own
		// thread.  We use this to avoid UI lockups when we're writing to a PDF file.
		//

		private void PrintThreadProc ( Object a_PrintParams )
		{
			if ( a_PrintParams is PrintParams )
			{
				PrintParams pPrintParams = ( PrintParams ) a_PrintParams;

				// Printers are printed one after another on this thread. Result keeps only the
				// outcome of the last one, and the Fax type is skipped.
				foreach ( KeyValuePair <PrinterTypes, PrinterSettings> kvpPair in pPrintParams.Printers )
				{
					if ( kvpPair.Key == PrinterTypes.Main )
					{
						pPrintParams.Result = PrintPages ( pPrintParams.PagesToPrint, kvpPair.Value, PrinterTypes.Main, pPrintParams.PDFSettings );
					}
					else
					if ( kvpPair.Key == PrinterTypes.Photo )
					{
						pPrintParams.Result = PrintPages ( pPrintParams.PagesToPrint, kvpPair.Value, PrinterTypes.Photo, pPrintParams.PDFSettings );
					}
					else
					if ( kvpPair.Key == PrinterTypes.PDF )
					{
						pPrintParams.Result = PrintPages ( pPrintParams.PagesToPrint, kvpPair.Value, PrinterTypes.PDF, pPrintParams.PDFSettings );
					}
				}
			}
			else
				if ( a_PrintParams == null )
					throw new ArgumentNullException ( "PrintThreadProc:  PrintParams object cannot be null!" );
				else
					throw new InvalidCastException ( "PrintThreadProc:  PrintParams object must be a PrintParams object, not " + a_PrintParams.GetType ( ) );
		}

		#endregion

		#region accessor methods for printing defaults

		//
		// GetPrinterColor: This member obtains a printer's specified color from the
		// printer settings.
		//

		public Color GetPrinterColor ( string a_strColor )
		{
			return ( GetPrinterColor ( a_strColor, Color.Black ) );
		}

		//
		// GetPrinterColor: This member obtains a printer's specified color from the
		// printer settings with a given default.
		//

		public Color GetPrinterColor ( string a_strColor, Color a_Default )
		{
			// Without an engine the supplied default is used, which is black for the one-argument
			// overload.
			return ( m_Engine != null ? m_Engine.GetPrinterColor ( a_strColor, a_Default ) : a_Default );
		}

		//
		// SetPrinterColor: Thie member sets the printer color for the current printer.
		//

		public void SetPrinterColor ( string a_strColorName, Color a_Color )
		{
			if ( m_Engine != null )
				m_Engine.SetPrinterColor ( a_strColorName, a_Color );
		}

		#endregion
	}
}
