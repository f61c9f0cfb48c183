/*
 * Tests the review findings: parsing the reviewer's XML, showing the findings in ReviewResultsTree
 * and the comments dialog, and printing them to a PDF. ResultsXml holds three findings, each of a
 * different type written in a different case, plus a TOTALS element; most tests begin by parsing
 * it with ReviewXmlParser.ReadXml. The PDF tests open the printed file with PdfSharp, and
 * InkedRows reports which pixel rows of a page's single image carry ink, so the layout is checked
 * by where the ink falls. Members the tree and the internal renderer do not expose are reached by
 * reflection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DevComponents.AdvTree;
using eldefen.Appraisal.Reviewer;
using Mercury.Review;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace eldefen.Tests
{
    public class ReviewResultsTests
    {
        /// <summary>
        /// The types are spelled Error, warning and BLIND_ERROR, so the parser has to ignore case;
        /// TOTALS claims 9 errors, while the tests expect a count of 1 taken from the findings.
        /// </summary>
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
            // The CR LF pair inside comments comes back as one space.
            Assert.Equal("Line one line two", results.ReviewErrors[0].Comments);
            // ErrorCount is 1, not the 9 in TOTALS, and the blind finding is counted apart in
            // BlindCount.
            Assert.Equal(1, results.ErrorCount);
            Assert.Equal(1, results.BlindCount);
            // The XML the results keep is written again from the parsed findings, and reads back the same.
            Assert.Equal(new[] { "PRICE1", "GLA2", "B1" }, ReviewXmlParser.ReadXml(results.ReviewXml).ReviewErrors.Select(e => e.RuleID));

            using (ReviewResultsTree tree = new ReviewResultsTree())
            {
                tree.LoadReviewErrors(results.ReviewErrors);
                AdvTree advTree = tree.Controls.OfType<AdvTree>().Single();
                // The tree shows all three findings, including the blind one that the PDF leaves
                // out.
                Assert.Equal(3, advTree.Nodes.Count);
                Assert.Contains("PRICE1", advTree.Nodes[0].Text);
                Assert.Contains("The sale price is missing.", advTree.Nodes[0].Text);
                Assert.Equal("RuleWarning.gif", advTree.Nodes[1].ImageKey);
                // Each node's Tag is the very ReviewError object it shows.
                Assert.Same(results.ReviewErrors[2], advTree.Nodes[2].Tag);
            }

            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                ReviewUtility.PrintToPdf(results, pdf, false);
                // Import mode opens the file only for reading its objects.
                using (PdfDocument doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                {
                    Assert.Equal(1, doc.PageCount);
                    // The page is one image (a pixel a point): the title at the top, below it a row for each finding
                    // shown (the blind one is left out: two rows), nothing further down.
                    bool[] rows = InkedRows(doc.Pages[0]);
                    // inked(top, bottom) is true when any row from top up to bottom - 1 has ink;
                    // for example, inked(0, 45) covers rows 0 to 44.
                    Func<int, int, bool> inked = (top, bottom) => rows.Skip(top).Take(bottom - top).Any(r => r);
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

        [Fact]
        public void ReviewResultsAreReadUnderATurkishCulture()
        {
            // Lowercased in Turkish, "BLIND_ERROR" has a dotless i.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is set on this thread only, and the finally block puts back the old one,
            // so later tests on the thread are unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                Assert.Equal(ReviewErrorType.BLIND_ERROR, ReviewXmlParser.ReadXml(ResultsXml).ReviewErrors[2].ErrorType);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // Which pixel rows of a page (its one image, a pixel a point) hold any ink.
        static bool[] InkedRows(PdfPage page)
        {
            // Takes the page's XObject resources and requires exactly one of them to be an image.
            PdfDictionary image = page.Resources.Elements.GetDictionary("/XObject").Elements.Values.OfType<PdfReference>()
                .Select(r => (PdfDictionary)r.Value).Single(d => d.Elements.GetName("/Subtype") == "/Image");
            // The image's soft mask is its alpha channel, so ink is told from blank by opacity,
            // not by color.
            PdfDictionary mask = (PdfDictionary)image.Elements.GetReference("/SMask").Value;
            int width = mask.Elements.GetInteger("/Width");
            byte[] alpha = mask.Stream.UnfilteredValue;
            // Each alpha byte is one pixel, so the row count is the length divided by the width;
            // for example, a mask 600 wide with 480000 bytes gives 800 rows, and a row is inked
            // when any byte in it is above 64.
            return Enumerable.Range(0, alpha.Length / width).Select(y => Enumerable.Range(y * width, width).Any(i => alpha[i] > 64)).ToArray();
        }

        [Fact]
        public void ManyFindingsWithWrappingTextArePrintedOnAsManyPagesAsTheyNeedEachBelowTheLast()
        {
            // 120 findings, where every seventh one (17 in all) gets its phrase repeated five
            // times so its text wraps over several lines.
            string xml = "<REVIEWERRESULTS>" + string.Concat(Enumerable.Range(1, 120).Select(i => "<RESULT type=\"Error\"><ruleid>R" + i + "</ruleid><result>Finding " + i
                + (i % 7 == 0 ? string.Concat(Enumerable.Repeat(" whose text is long enough to wrap over several lines of the page", 5)) : "") + "</result></RESULT>")) + "</REVIEWERRESULTS>";
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                ReviewUtility.PrintToPdf(ReviewXmlParser.ReadXml(xml), pdf, false);
                using (PdfDocument doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                {
                    Assert.True(doc.PageCount > 1);
                    // Rows are blocks of ink apart by at least the 5-point gap between findings (a wrapped finding's
                    // lines are closer): the title and one block for each finding, none drawn over another.
                    int blocks = doc.Pages.Cast<PdfPage>().Sum(page =>
                    {
                        bool[] rows = InkedRows(page);
                        // Counts the first row of each block: an inked row whose five rows above
                        // are all blank, with p < 0 treating rows above the top as blank; for y =
                        // 3 it checks rows -2 to 2.
                        return Enumerable.Range(0, rows.Length).Count(y => rows[y] && Enumerable.Range(y - 5, 5).All(p => p < 0 || !rows[p]));
                    });
                    // One title plus one block per finding; findings drawn over each other, or a
                    // finding split into two blocks, would change this sum.
                    Assert.Equal(1 + 120, blocks);
                }
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        [Fact]
        public void APressInTheCommentsColumnRaisesCommentsClickedForItsFinding()
        {
            ReviewResults results = ReviewXmlParser.ReadXml(ResultsXml);
            // The tree is shown on a real form so its nodes are laid out and have bounds to aim
            // at.
            using (Form form = new Form { Width = 700, Height = 500 })
            using (ReviewResultsTree tree = new ReviewResultsTree { Dock = DockStyle.Fill })
            {
                form.Controls.Add(tree);
                form.Show();
                tree.LoadReviewErrors(results.ReviewErrors);
                Application.DoEvents();
                ReviewError clicked = null;
                tree.ReviewErrorCommentsClicked += (s, e) => clicked = e.ReviewError;
                AdvTree advTree = tree.Controls.OfType<AdvTree>().Single();
                // OnMouseDown is protected, so it is called through reflection to feed the tree a
                // press without a real mouse.
                MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
                // Two pixels below the top of the first node, so both presses land on that node's
                // row.
                int y = advTree.Nodes[0].Bounds.Top + 2;

                // Rule column (image 50 + rule description 250 wide), then the comments column.
                onMouseDown.Invoke(advTree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, y, 0) });
                // x = 100 falls in the rule column, which ends at 300, so no event is raised.
                Assert.Null(clicked);
                // x = 350 is past 300, in the comments column, and raises the event for the first
                // finding.
                onMouseDown.Invoke(advTree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 350, y, 0) });
                Assert.Same(results.ReviewErrors[0], clicked);
            }
        }

        [Fact]
        public void TheCommentsDialogShowsTheFindingItIsOpenedFor()
        {
            ReviewError finding = ReviewXmlParser.ReadXml(ResultsXml).ReviewErrors[0];
            using (var form = new ReviewCommentsForm(finding, true))
            {
                form.Show();
                Application.DoEvents();
                // Controls["name"] finds a direct child of the form by its Name.
                Assert.Equal("PRICE1", form.Controls["lblRuleID"].Text);
                Assert.Equal("Sales Comparison", form.Controls["lblSection"].Text);
                Assert.Equal("The sale price is missing.", form.Controls["lblResult"].Text);
                Assert.Equal("Sale price", form.Controls["txtDescription"].Text);
                Assert.Equal("Line one line two", form.Controls["txtComment"].Text);
                // The result shows on its own row, not under the description box.
                Assert.False(form.Controls["lblResult"].Bounds.IntersectsWith(form.Controls["txtDescription"].Bounds));
            }
        }

        [Fact]
        public void TheRendererOfAPdfDisposesItsImagesAndPdfWriterWhenDisposed()
        {
            // The renderer is internal, so it is found by its full name in ReviewUtility's
            // assembly.
            Type type = typeof(ReviewUtility).Assembly.GetType("Mercury.Review.ReviewResultsRenderer");
            // Reads a private instance field of the renderer by name.
            Func<object, string, object> field = (o, name) => type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                // As ReviewUtility.PrintToPdf uses it.
                var renderer = (IDisposable)Activator.CreateInstance(type, ReviewXmlParser.ReadXml(ResultsXml), pdf, false);
                // BeginPrint, then PrintPage until it returns false, then EndPrint: the order of a
                // full print run.
                type.GetMethod("BeginPrint").Invoke(renderer, null);
                while ((bool)type.GetMethod("PrintPage").Invoke(renderer, new object[] { null, null })) { }
                type.GetMethod("EndPrint").Invoke(renderer, null);
                // The image and the writer are taken before Dispose so their state can be checked
                // afterwards.
                var image = (System.Drawing.Image)field(renderer, "m_ruleImageError");
                object writer = field(renderer, "m_pdfWriter");

                renderer.Dispose();
                // Reading Width from a disposed System.Drawing.Image throws ArgumentException,
                // which shows that the image was disposed.
                Assert.Throws<ArgumentException>(() => image.Width);
                // IsDisposed is not public on the writer, so it is read through reflection.
                Assert.True((bool)writer.GetType().GetProperty("IsDisposed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(writer));
            }
            finally
            {
                File.Delete(pdf);
            }
        }
    }
}
