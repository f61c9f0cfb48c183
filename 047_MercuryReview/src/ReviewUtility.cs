/*
 * Writes review results to a PDF file at the given path in one call, with blind findings included
 * or left out.
 */
using System.Drawing.Printing;

using eldefen.Appraisal.Reviewer;

using Mercury.Library;


namespace Mercury.Review
{
    public static class ReviewUtility
    {
        //=========================================
        public static void PrintToPdf(ReviewResults reviewResults, string strPdfPath, bool bIncludeBlind)
        //=========================================
        {
            // The renderer is disposed when the block ends, after EndPrint has saved the file,
            // which releases its writer, fonts and icons.
            using (ReviewResultsRenderer renderer = new ReviewResultsRenderer(reviewResults, strPdfPath, bIncludeBlind))
            {
                renderer.BeginPrint();
                // PrintPage draws a page and answers whether findings remain for another.
                while (renderer.PrintPage()) { }
                renderer.EndPrint();
            }
        }
    }
}
