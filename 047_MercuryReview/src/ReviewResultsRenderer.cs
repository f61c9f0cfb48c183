/*
 * Lays out review findings as pages, one row per finding with a type icon and wrapped text, either
 * on a Graphics supplied by a printer or into a PDF file when a path is given. Calls must run
 * BeginPrint, then PrintPage until it returns false, then EndPrint. BeginPrint loads icons and
 * fonts, resets the position and in PDF mode creates the writer; PrintPage keeps the index of the
 * next finding between calls so each page resumes where the last stopped; EndPrint saves the PDF.
 * The first page gets a centred title, and an empty result prints a centred notice instead.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;

using eldefen.Appraisal.Reviewer;
using eldefen.Common.PDFLib;
using Mercury.Library;

namespace Mercury.Review
{
	internal class ReviewResultsRenderer : IDisposable
	{
		#region Constants
		private const string TitleText = "Review Results";

		private const float ImageWidth = 16;
		private const float Margin     = 5;
		private const float TitleMargin = 15;

		/// <summary>
		/// Width 612 and height 792; in PDF mode it is both the page size and the margin bounds, so
		/// rows start at the page's left edge plus the 5-unit margin.
		/// </summary>
		private static readonly Rectangle DefaultPdfBounds;
		#endregion Constants

		#region Fields
		private ReviewResults m_reviewResults;
		private bool          m_bIncludeBlind;

		/// <summary>
		/// Index of the next finding to draw; it survives between PrintPage calls so a new page
		/// resumes there, and BeginPrint resets it to zero.
		/// </summary>
		private int           m_nCurrentError = 0;
		/// <summary>
		/// Zero means the call about to run draws the first page, which gets the title and, in PDF
		/// mode, no page break before it.
		/// </summary>
		private int           m_nCurrentPage  = 0;
		private Image         m_ruleImageError       ;
        private Image         m_ruleImageWarning     ;
        private Image         m_ruleImageInformation ;
        private Image         m_ruleImageFatal       ;
        private Font          m_font                 ;
        private Font          m_titleFont            ;
        private PDFWriter     m_pdfWriter            ;
        private string        m_strPdfPath           ;
        private Rectangle      m_pdfMarginBounds      ;
        #endregion Fields

        #region Constructors
        public ReviewResultsRenderer(ReviewResults reviewResults, string strPdfPath = null, bool bIncludeBlind = false)
        {
            m_reviewResults = reviewResults;
            m_bIncludeBlind = bIncludeBlind;
            // A null path becomes empty; the mode checks in BeginPrint and PrintReviewError treat
            // an empty path as printer mode and anything else as PDF mode.
            m_strPdfPath    = strPdfPath ?? string.Empty;
	    }
        #endregion Constructors

        #region Methods
	    //=========================================
	    public void Dispose()
		//=========================================
		{
            // Disposes the images, the fonts and the PDF writer; the lines after it then find
            // them released.
            Dispose(true);
            m_ruleImageError       = null;
            m_ruleImageWarning     = null;
            m_ruleImageInformation = null;
            m_ruleImageFatal       = null;

            if (m_font != null)
            {
                m_font.Dispose();
                m_font = null;
            }

            if (m_titleFont != null)
            {
                m_titleFont.Dispose();
                m_titleFont = null;
            }
        }

	    //=========================================
        private void LoadImages()
        //=========================================
        {
            // Each icon is loaded only while its field is null, so a second BeginPrint reuses the
            // loaded images and a BeginPrint after Dispose loads them again.
            if (m_ruleImageError == null)
            {
                m_ruleImageError = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleError.gif");
            }

            if (m_ruleImageWarning == null)
            {
                m_ruleImageWarning = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleWarning.gif");
            }

            if (m_ruleImageInformation == null)
            {
                m_ruleImageInformation = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleInformation.gif");
            }

            if (m_ruleImageFatal == null)
            {
                m_ruleImageFatal = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleFatal.gif");
            }
        }

	    //=========================================
        private Image GetImage(ReviewErrorType errorType)
        //=========================================
        {
            Image image = null;
            try
            {
                // BLIND_ERROR shares the information icon and DOCUMENT shares the fatal one; an
                // unlisted type asserts in debug builds and returns null, so its row is drawn
                // without an icon.
                switch (errorType)
                {
                    case ReviewErrorType.ERROR:
                        image = m_ruleImageError;
                        break;

                    case ReviewErrorType.WARNING:
                        image = m_ruleImageWarning;
                        break;

                    case ReviewErrorType.BLIND_ERROR:
                    case ReviewErrorType.INFORMATION:
                        image = m_ruleImageInformation;
                        break;

                    case ReviewErrorType.FATAL:
                    case ReviewErrorType.DOCUMENT:
                        image = m_ruleImageFatal;
                        break;

                    default:
                        Debug.Assert(false);
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

            return image;
        }

        //=========================================
		private bool PrintReviewError(Graphics g, Rectangle marginBounds, ref PointF location, ReviewError reviewError, bool bFirstOnPage)
		//=========================================
		{
			// Returns false when the finding does not fit above the bottom margin (nothing is drawn; the
			// caller starts the next page with it) or drawing threw.
			bool bSuccess = false;
			try
			{
			    // Build the Description
				string description = null;
				// Printer mode shows the lower-cased rule id, five spaces and the trimmed result,
				// e.g. "R12" and " Missing " give "r12     Missing". PDF mode keeps the id's case,
				// ends each part with "; " and appends section, description and comments only
				// where each is non-empty. A null rule id or result throws, the catch below logs
				// it, and the finding is reported as not printed.
				if (m_strPdfPath.IsNullOrEmpty())
				{
				    description = string.Format("{0}     {1}", reviewError.RuleID.ToLower(), reviewError.Result.Trim());
                } 
                else
                {
				    description = string.Format("{0}     {1}; ", reviewError.RuleID, reviewError.Result.Trim());
                    if (reviewError.Section.IsNotNullOrEmpty())
                        description += string.Format(" Section: {0}; ", reviewError.Section);
				    if (reviewError.Description.IsNotNullOrEmpty())
				        description += string.Format(" Description: {0}; ", reviewError.Description);
				    if (reviewError.Comments.IsNotNullOrEmpty())
				        description += string.Format(" Comments: {0}; ", reviewError.Comments);
                }

				// Text starts after the 16-unit icon and a 5-unit gap and ends at the right margin. The row is the
				// taller of the wrapped text plus 5 and the icon plus 5; a row that would cross the bottom margin
				// goes to the next page, unless it is the page's first (drawn however tall it is).
				float textWidth = marginBounds.Right - location.X - ImageWidth - Margin;
				// Example: with margin right 750 and location X 105, textWidth is 750 - 105 - 16 -
				// 5 = 624; if the wrapped text measures 13.8 high the row is max(18.8, 21) = 21,
				// so a one-line row is held to the icon height plus the gap.
				float rowHeight = Math.Max(g.MeasureString(description, m_font, (int) textWidth).Height + Margin, ImageWidth + Margin);
				if (!bFirstOnPage && location.Y + rowHeight > marginBounds.Bottom)
				    return false;

				// Load The Error Image
				Image image = GetImage(reviewError.ErrorType);

			    // Print The Image
				if (image != null)
				{
                    Rectangle imageRect = new Rectangle();
				    if (m_strPdfPath.IsNullOrEmpty())
				    {
				        imageRect.Location = new Point((int) location.X, (int) location.Y);
				        imageRect.Size     = new Size((int) ImageWidth, (int) ImageWidth);

				        g.DrawImage(image, imageRect);
				    }
				    else
				    {
				        imageRect.X      = (int) location.X;
				        imageRect.Y      = (int) location.Y + 2; // Just to line up image with description better
				        imageRect.Width  = (int) ImageWidth;
				        imageRect.Height = (int) ImageWidth;
                        // In PDF mode this method measures with g but draws through the writer.
                        m_pdfWriter.GFXDrawPicture(image, imageRect);
				    }
				}

			    // Print the Description
				if (m_strPdfPath.IsNullOrEmpty())
				{
				    // The box is as tall as the whole margin area, so the text is not cut at the
				    // row's end; the next row's position comes from rowHeight, not from this box.
				    RectangleF textRect = new RectangleF(location.X + ImageWidth + Margin, location.Y, textWidth, marginBounds.Height);
				    g.DrawString(description, m_font, Brushes.Black, textRect);
                } 
                else
                {
				    MercuryRectangle rectangle = new MercuryRectangle();
                    rectangle.X      = location.X + ImageWidth + Margin;
                    rectangle.Y      = location.Y;
                    rectangle.Width  = textWidth;
                    rectangle.Height = marginBounds.Height;

                    // Tahoma 8 is the same face and size as m_font, which measured the row height
                    // above.
                    m_pdfWriter.GFXDrawString(description, "Tahoma", 8, rectangle, TextAlignmentEnum.Left, Color.Black);
                }
		    
				// Determine The Next Location: below the row just drawn
				location.Y += rowHeight;
				bSuccess = true;
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
			return bSuccess;
		}

        //=========================================
        #region IDisposable Implementation

        protected virtual void Dispose(bool disposing)
        //=========================================
        {
            // Each resource is nulled after release, so a repeated Dispose skips it and a later
            // BeginPrint creates fresh fonts and icons.
            if (disposing)
            {
                if (m_ruleImageError != null)
                {
                    m_ruleImageError.Dispose();
                    m_ruleImageError = null;
                }

                if (m_ruleImageWarning != null)
                {
                    m_ruleImageWarning.Dispose();
                    m_ruleImageWarning = null;
                }

                if (m_ruleImageInformation != null)
                {
                    m_ruleImageInformation.Dispose();
                    m_ruleImageInformation = null;
                }

                if (m_ruleImageFatal != null)
                {
                    m_ruleImageFatal.Dispose();
                    m_ruleImageFatal = null;
                }

                if (m_font != null)
                {
                    m_font.Dispose();
                    m_font = null;
                }

                if (m_titleFont != null)
                {
                    m_titleFont.Dispose();
                    m_titleFont = null;
                }

                if (m_pdfWriter != null)
                {
                    PDFDisposer.Dispose(ref m_pdfWriter);
                }
            }
        }
        #endregion IDisposable Implementation


        //=========================================
        public void BeginPrint()
        //=========================================
        {
            // Prepare the images and fonts
            LoadImages();
            if (m_font == null)
            {
                m_font = new Font("Tahoma", 8);
            }
            if (m_titleFont == null)
            {
                m_titleFont = new Font("Tahoma", 14, FontStyle.Bold);
            }

            // Resetting both counters lets the same renderer print its results again from the
            // first finding, title included.
            m_nCurrentError = 0;
            m_nCurrentPage  = 0;

            // Without a PDF path no writer is created, so PrintPage must then be given margin
            // bounds and a Graphics.
            if (m_strPdfPath.IsNotNullOrEmpty())
            {
                string strAppName     = AssemblyUtility.GetApplicationName();
                string strAppFullname = AssemblyUtility.GetApplicationFullname();
                m_pdfWriter = new PDFWriter(strAppName, strAppFullname, null);
                m_pdfMarginBounds = DefaultPdfBounds;
            }
        }

        //=========================================
        public void EndPrint()
        //=========================================
        {
            if (m_pdfWriter != null)
            {
                // In printer mode no writer exists and this does nothing; in PDF mode the
                // collected pages are written to the stored path.
                m_pdfWriter.Write(m_strPdfPath, true);
            }
        }

	    //=========================================
		public bool PrintPage(Rectangle? externalMarginBounds = null, Graphics externalGraphics = null)
		//=========================================
		{
			bool bMoreData     = false;
			// Starts true so that the loop ends on bMoreData alone until a finding fails to fit or
			// fails to draw.
			bool bPrintedError = true;
            
            // With no bounds or Graphics given, the PDF bounds and writer graphics are used; that
            // path needs BeginPrint to have made the writer, and each page after the first is a new PDF page.
            if (externalGraphics == null && m_nCurrentPage > 0)
            {
                m_pdfWriter.EndPage();
                m_pdfWriter.StartPage(DefaultPdfBounds.Width, DefaultPdfBounds.Height, false);
            }
            Rectangle marginBounds = externalMarginBounds ?? m_pdfMarginBounds;
			Graphics  g            = externalGraphics     ?? m_pdfWriter.GFXGraphics;

			// Print the Title
			if (m_nCurrentPage == 0)
			{
				// Centred horizontally 15 units below the top margin; e.g. margin X 100, width 650
				// and a title 150 wide give x = 100 + (650 - 150) / 2 = 350.
				SizeF textSize = g.MeasureString(TitleText, m_titleFont, marginBounds.Width);
				PointF textLoc = new PointF(marginBounds.X + ((marginBounds.Width - textSize.Width) / 2), marginBounds.Y + TitleMargin);
				g.DrawString(TitleText, m_titleFont, Brushes.Black, textLoc);
			}

            // Determine the Start Location
            PointF location       = new PointF(marginBounds.X + Margin, marginBounds.Y);
			// Space kept for the title on the first page: title font height plus 15 above and
			// below plus 5, e.g. 23 + 30 + 5 = 58; later pages start at the top margin.
			int    nTitleMargin   = (m_nCurrentPage == 0) ? (int)(m_titleFont.GetHeight(g) + (TitleMargin*2) + Margin) : 0;
			// Number of findings that will be printed; when blind findings are excluded and make
			// up the whole list this is zero and the notice is drawn instead of rows.
			int    nPrintingPages = (m_bIncludeBlind) ? m_reviewResults.ReviewErrors.Count : m_reviewResults.ReviewErrors.Count - m_reviewResults.BlindCount;

            if (nPrintingPages > 0)
            {
                location.Y = marginBounds.Y + nTitleMargin;
                float fPageTop = location.Y;

                // Print the Review Errors
                do
                {
                    // Blind findings are stepped over before each draw, so the cursor rests on a
                    // printable finding or past the end of the list.
                    if (!m_bIncludeBlind)
                    {
                        while (m_nCurrentError < m_reviewResults.ReviewErrors.Count)
                        {
                            if (m_reviewResults.ReviewErrors[m_nCurrentError].ErrorType == ReviewErrorType.BLIND_ERROR)
                            {
                                m_nCurrentError++;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // Print the next review error
                    if (m_nCurrentError < m_reviewResults.ReviewErrors.Count)
                    {
                        // A finding is first on the page while location.Y has not moved from the
                        // page top, and such a finding is drawn however tall it is, so an
                        // oversized row cannot keep the cursor stuck. A finding that does not fit
                        // leaves the cursor in place and bMoreData true, so the next page starts
                        // with it; one that throws fails again at the top of a fresh page, where
                        // bMoreData is still false, so output stops there.
                        bPrintedError = PrintReviewError(g, marginBounds, ref location, m_reviewResults.ReviewErrors[m_nCurrentError], location.Y == fPageTop);
                        if (bPrintedError)
                        {
                            m_nCurrentError++;
                            bMoreData = m_nCurrentError < m_reviewResults.ReviewErrors.Count;
                        }
                    }
                    else
                    {
                        bMoreData = false;
                    }
                } while (bMoreData && bPrintedError);
            }
            else
            {
                const string noresults = "No Errors Found!";
                SizeF textSize = g.MeasureString(noresults, m_titleFont, marginBounds.Width);
                // Centred both horizontally and vertically within the margin bounds, using the
                // title font.
                PointF textLoc = new PointF(marginBounds.X + ((marginBounds.Width - textSize.Width) / 2), marginBounds.Y + (marginBounds.Height - textSize.Height) / 2);
                g.DrawString(noresults, m_titleFont, Brushes.Black, textLoc);
                bMoreData = false;
            }     


			// Prepare for next page
		    m_nCurrentPage++;
			return bMoreData;
		}

	    //=========================================
        #endregion Methods

        #region Static Constructors
        static ReviewResultsRenderer()
        //=========================================
        {
            // Set once for the type; BeginPrint copies it into the PDF margins and PrintPage uses
            // its size for each new PDF page.
            ReviewResultsRenderer.DefaultPdfBounds = new Rectangle(0, 0, 612, 792);
        }
        #endregion Static Constructors
	}
}
