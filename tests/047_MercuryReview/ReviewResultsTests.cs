using System;
using System.IO;
using System.Linq;
using DevComponents.AdvTree;
using eldefen.Appraisal.Reviewer;
using Mercury.Review;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Xunit;

namespace eldefen.Tests
{
    public class ReviewResultsTests
    {
        const string ResultsXml =
            "<REVIEWERRESULTS>" +
            "<RESULT type=\"Error\"><ruleid>PRICE1</ruleid><result>The sale price is missing.</result><section>Sales Comparison</section>" +
            "<description>Sale price</description><comments>Line one\r\nline two</comments></RESULT>" +
            "<RESULT type=\"warning\"><ruleid>GLA2</ruleid><result>GLA differs from the sketch.</result><section>Improvements</section></RESULT>" +
            "<RESULT type=\"BLIND_ERROR\"><ruleid>B1</ruleid><result>Blind rule.</result></RESULT>" +
            "<TOTALS><TotalErrors type=\"Error\">9</TotalErrors></TOTALS>" +
            "</REVIEWERRESULTS>";

        [Fact]
        public void ReviewResultsAreParsedShownInTheTreeAndPrintedToPdf()
        {
            ReviewResults results = ReviewXmlParser.ReadXml(ResultsXml);
            Assert.Equal(new[] { "PRICE1", "GLA2", "B1" }, results.ReviewErrors.Select(e => e.RuleID));
            Assert.Equal(new[] { ReviewErrorType.ERROR, ReviewErrorType.WARNING, ReviewErrorType.BLIND_ERROR }, results.ReviewErrors.Select(e => e.ErrorType).ToArray());
            Assert.Equal("Line one line two", results.ReviewErrors[0].Comments);
            Assert.Equal(1, results.ErrorCount);
            Assert.Equal(1, results.BlindCount);
            // The XML the results keep is written again from the parsed findings, and reads back the same.
            Assert.Equal(new[] { "PRICE1", "GLA2", "B1" }, ReviewXmlParser.ReadXml(results.ReviewXml).ReviewErrors.Select(e => e.RuleID));

            using (ReviewResultsTree tree = new ReviewResultsTree())
            {
                tree.LoadReviewErrors(results.ReviewErrors);
                AdvTree advTree = tree.Controls.OfType<AdvTree>().Single();
                Assert.Equal(3, advTree.Nodes.Count);
                Assert.Contains("PRICE1", advTree.Nodes[0].Text);
                Assert.Contains("The sale price is missing.", advTree.Nodes[0].Text);
                Assert.Equal("RuleWarning.gif", advTree.Nodes[1].ImageKey);
                Assert.Same(results.ReviewErrors[2], advTree.Nodes[2].Tag);
            }

            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                ReviewUtility.PrintToPdf(results, pdf, false);
                using (PdfDocument doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                {
                    Assert.Equal(1, doc.PageCount);
                    PdfPage page = doc.Pages[0];
                    // The page is one image (a pixel a point): the title at the top, below it a row for each finding
                    // shown (the blind one is left out: two rows 10 points apart), nothing further down.
                    PdfDictionary image = page.Resources.Elements.GetDictionary("/XObject").Elements.Values.OfType<PdfReference>()
                        .Select(r => (PdfDictionary)r.Value).Single(d => d.Elements.GetName("/Subtype") == "/Image");
                    PdfDictionary mask = (PdfDictionary)image.Elements.GetReference("/SMask").Value;
                    int width = mask.Elements.GetInteger("/Width");
                    byte[] alpha = mask.Stream.UnfilteredValue;
                    Func<int, int, bool> inked = (top, bottom) => Enumerable.Range(top * width, (bottom - top) * width).Any(i => alpha[i] > 0);
                    Assert.True(inked(0, 45));
                    Assert.True(inked(50, 90));
                    Assert.False(inked(100, 792));
                }
            }
            finally
            {
                File.Delete(pdf);
            }
        }
    }
}
