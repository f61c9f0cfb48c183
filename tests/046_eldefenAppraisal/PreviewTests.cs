using System;
using System.IO;
using System.Linq;
using eldefen.Appraisal.BusinessUI.Preview;
using eldefen.Appraisal.Controllers;
using eldefen.Appraisal.Report;
using Xunit;

namespace eldefen.Tests
{
    public class ReportPreviewControllerTests : IDisposable
    {
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(ReportPreviewControllerTests).Assembly.CodeBase).LocalPath), "Data");

        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t046p_" + Guid.NewGuid().ToString("N"));

        public ReportPreviewControllerTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void ThePreviewOfAReportShowsItsFormAndPagesInThePreview()
        {
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Price\">100</FIELD>");
            using (alaReport report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                using (ReportPreviewController controller = ReportPreviewController.GetInstance(report))
                {
                    controller.SaveOnThread = true;
                    controller.SavePreview(DateTime.MinValue);
                }
            }

            string dir = Path.Combine(m_dir, "Report.Preview");
            using (PreviewReport preview = new PreviewReport(Path.Combine(dir, ReportPreviewController.TableOfContentsFileName), dir, 0.5, LayoutModes.Horizontal))
            {
                preview.LoadPreview();

                PreviewForm form = preview.Forms.Values.Single();
                Assert.Equal("TwoPageForm", form.FormCode);
                Assert.Equal("Test form", form.Title);
                Assert.True(form.Major);
                Assert.Equal(new[] { "TwoPageForm Page 1", "TwoPageForm Page 2" }, preview.DisplayPages.Select(p => p.ToString()));
                Assert.All(preview.DisplayPages, p => Assert.NotNull(p.PageImage));
                Assert.Equal(8.5, preview.DisplayPages[0].PageWidthInInches, 2);
                Assert.Equal(11, preview.DisplayPages[1].PageHeightInInches, 2);

                // The page shows its fields' boxes: Price is 2 x 0.25 in at 1 in, 1 in (96 units an inch).
                using (var page = new System.Drawing.Bitmap(816, 1056))
                using (var g = System.Drawing.Graphics.FromImage(page))
                {
                    g.DrawImage(preview.DisplayPages[0].PageImage, new System.Drawing.Rectangle(0, 0, 816, 1056));
                    Assert.True(page.GetPixel(192, 96).GetBrightness() < 0.5f);
                    Assert.True(page.GetPixel(192, 108).GetBrightness() > 0.8f);
                    Assert.True(page.GetPixel(192, 200).GetBrightness() > 0.9f);
                }
            }
        }
    }
}
