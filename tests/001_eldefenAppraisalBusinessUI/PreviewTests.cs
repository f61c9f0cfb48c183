/*
 * Opens the example host's preview report and checks what PreviewReport builds from it. It checks
 * the forms keyed by name in report order, each form's codes and pages, and the display page list
 * that leaves out a collapsed page. It also checks page sizes, header bitmap sizes and a loaded
 * photo. Visibility set on a form spreads to its pages, and layout set on the report spreads to
 * every form. The report is disposed by the using block, and LoadPreview is called before Forms or
 * DisplayPages are read.
 */
using System;
using System.IO;
using System.Linq;
using eldefen.Appraisal.BusinessUI.Preview;
using Xunit;

namespace eldefen.Tests
{
    public class PreviewTests
    {
        // The example host's preview input (examples/Host/inputs/preview), copied to Data/Preview.
        static readonly string PreviewDir = Path.Combine(Path.GetDirectoryName(new Uri(typeof(PreviewTests).Assembly.CodeBase).LocalPath), "Data", "Preview");

        [Fact]
        public void PreviewShowsTheExpandedPagesOfTheReportWithTheirMetafilesAndPhotos()
        {
            // The layout passed here becomes each form's LayoutMode until the report's LayoutMode
            // is changed below.
            using (PreviewReport report = new PreviewReport(Path.Combine(PreviewDir, "Report.xml"), Path.Combine(PreviewDir, "photos"), 0.5, LayoutModes.Horizontal))
            {
                report.LoadPreview();

                Assert.Equal(new[] { "URAR", "PHOTOS", "INVOICE" }, report.Forms.Keys);
                PreviewForm urar = report.Forms["URAR"];
                Assert.Equal("1004", urar.FormCode);
                Assert.True(urar.Major);
                Assert.False(urar.Invoice);
                Assert.Equal(3, urar.CompSlots);
                Assert.Equal(1, urar.FirstComp);
                Assert.Equal(LayoutModes.Horizontal, urar.LayoutMode);
                Assert.Equal(3, urar.Pages.Count);

                // Page 3 of the URAR is collapsed: it belongs to its form but is no display page.
                Assert.Equal(new[] { "URAR Page 1", "URAR Page 2", "PHOTOS Page 1", "INVOICE Page 1" }, report.DisplayPages.Select(p => p.ToString()));
                // DisplayPages holds only visible pages, so index 0 is the first URAR page and
                // index 2 is the photos page.
                PreviewPage page = report.DisplayPages[0];
                Assert.Equal(8.5, page.PageWidthInInches, 2);
                Assert.Equal(11, page.PageHeightInInches, 2);
                // The header bitmaps follow the page size at 96 pixels per inch (8.5 × 96 = 816,
                // 11 × 96 = 1056) plus 16 and 4 pixels. The horizontal header is checked by its
                // width and the vertical one by its height.
                Assert.Equal(816 + 16 + 4, page.HeaderBitmap.Width);
                Assert.Equal(1056 + 16 + 4, page.HeaderBitmapVertical.Height);
                Assert.True(page.DisplayPageVisible);
                Assert.False(urar.Pages[2].DisplayPageVisible);

                // The photos page has exactly one image, loaded from the photos folder by its file
                // name, so Image.Width is the real bitmap's width.
                PreviewImage photo = report.DisplayPages[2].Images.Single();
                Assert.Equal("front.jpg", photo.Filename);
                Assert.Equal(240, photo.Image.Width);
                Assert.Equal(1.5, photo.Y);

                // Hiding a form hides each of its pages, including the collapsed one.
                urar.Visible = false;
                Assert.False(urar.Visible);
                Assert.All(urar.Pages, p => Assert.False(p.Visible));
                // Setting the report's layout mode pushes it into every form.
                report.LayoutMode = LayoutModes.Vertical;
                Assert.All(report.Forms.Values, f => Assert.Equal(LayoutModes.Vertical, f.LayoutMode));
            }
        }
    }
}
