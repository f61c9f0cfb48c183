/*
 * Adapts ReviewResultsRenderer to the printing events of PrintDocument. The renderer is created
 * without a PDF path, so it draws on the printer's Graphics: fonts and icons are prepared when
 * printing begins, one page is drawn per PrintPage event, and its resources are released on
 * Dispose.
 */
using System.Drawing;
using System.Drawing.Printing;


namespace Mercury.Review
{
	public class ReviewResultsPrintDocument : PrintDocument
	{
        #region Fields
        private ReviewResults         m_reviewResults;
        private ReviewResultsRenderer m_renderer     ;
		#endregion Fields

		#region Constructors
		public ReviewResultsPrintDocument(ReviewResults reviewResults, bool includeBlind = false)
		{
			  m_reviewResults = reviewResults;
			  m_renderer      = new ReviewResultsRenderer(reviewResults, null, includeBlind);       
		}
		#endregion Constructors

		#region Methods
		//=========================================
		protected override void OnBeginPrint(PrintEventArgs e)
		//=========================================
		{
		    m_renderer.BeginPrint();
			base.OnBeginPrint(e);
		}

		//=========================================
		protected override void OnPrintPage(PrintPageEventArgs e)
		//=========================================
		{
			base.OnPrintPage(e);
			// The renderer draws into the page's margin bounds and reports whether findings
			// remain, which makes the print system ask for another page.
			e.HasMorePages = m_renderer.PrintPage(e.MarginBounds, e.Graphics);
		}

		//=========================================
		protected override void OnEndPrint(PrintEventArgs e)
		//=========================================
		{
			base.OnEndPrint(e);
		    m_renderer.EndPrint();
		}

		//=========================================
		protected override void Dispose(bool disposing)
		//=========================================
		{
			if (disposing)
			{
				if (m_renderer != null)
				{
					// Releases the renderer's icons, fonts and any PDF writer it holds.
					m_renderer.Dispose();		    
				}
			}
			base.Dispose (disposing);
		}
		#endregion Methods
	}
}
