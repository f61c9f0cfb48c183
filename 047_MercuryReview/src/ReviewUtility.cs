using System.Drawing.Printing;

using eldefen.Appraisal.Reviewer;

using Mercury.Library;


namespace Mercury.Review
{
    /// <summary>
    /// Output helpers that do not need a PrintDocument.
    /// </summary>
    public static class ReviewUtility
    {
        //=========================================
        public static void PrintToPdf(ReviewResults reviewResults, string strPdfPath, bool bIncludeBlind)
        //=========================================
        {
            using (ReviewResultsRenderer renderer = new ReviewResultsRenderer(reviewResults, strPdfPath, bIncludeBlind))
            {
                renderer.BeginPrint();
                // PrintPage runs once, so the PDF holds only what fits in the first page's bounds;
                // its return value is ignored.
                renderer.PrintPage();
                renderer.EndPrint();
            }
        }
    }
}
