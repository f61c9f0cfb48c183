/*
 * Checks ImageDetector's format detection on small bitmaps saved through System.Drawing. It also
 * checks ControlUtilities' counted drawing suspension and path compaction on a shown label.
 * Membership of the WinForms collection keeps these tests from running in parallel with other form
 * tests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("WinForms")]
    public class UiLibraryTests
    {
        [Fact]
        public void ImageDetector_NamesTheFormatFromTheFileHeader()
        {
            string dir = Path.Combine(Path.GetTempPath(), "img013_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The same 4x4 bitmap is saved in three formats, so only the encoding differs
                // between the files.
                using (var bitmap = new Bitmap(4, 4))
                {
                    bitmap.Save(Path.Combine(dir, "a.png"), ImageFormat.Png);
                    bitmap.Save(Path.Combine(dir, "a.bmp"), ImageFormat.Bmp);
                    bitmap.Save(Path.Combine(dir, "a.gif"), ImageFormat.Gif);
                }
                File.WriteAllText(Path.Combine(dir, "a.txt"), "text");

                Assert.Equal(ImageDetectorFormat.Png, ImageDetector.GetImageFormat(Path.Combine(dir, "a.png")));
                Assert.Equal(ImageDetectorFormat.Bmp, ImageDetector.GetImageFormat(Path.Combine(dir, "a.bmp")));
                Assert.Equal(ImageDetectorFormat.Gif, ImageDetector.GetImageFormat(Path.Combine(dir, "a.gif")));
                Assert.True(ImageDetector.IsSupportedImage(Path.Combine(dir, "a.png")));
                Assert.False(ImageDetector.IsSupportedImage(Path.Combine(dir, "a.txt")));
                // A missing file gives false rather than an exception.
                Assert.False(ImageDetector.IsSupportedImage(Path.Combine(dir, "missing.png")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ImageDetector_NamesALittleEndianTiff()
        {
            string file = Path.Combine(Path.GetTempPath(), "img013_" + Guid.NewGuid().ToString("N") + ".tif");
            using (var bitmap = new Bitmap(4, 4))
                bitmap.Save(file, ImageFormat.Tiff);
            // The temp file is deleted in finally even when the assertion fails.
            try { Assert.Equal(ImageDetectorFormat.Tiff, ImageDetector.GetImageFormat(file)); }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ControlUtilities_CountsNestedSuspendsAndCompactsPaths()
        {
            using (var form = new Form())
            {
                var label = new Label { Font = new Font(FontFamily.GenericSansSerif, 9f) };
                form.Controls.Add(label);
                form.Show();
                int count = 0;

                // Each call returns the new depth, so two suspends reach 2 and two resumes bring
                // it back to 0. A further resume at 0 stays at 0 instead of going negative.
                Assert.Equal(1, ControlUtilities.SuspendDrawingCounted(label, ref count));
                Assert.Equal(2, ControlUtilities.SuspendDrawingCounted(label, ref count));
                Assert.Equal(1, ControlUtilities.ResumeDrawingCounted(label, ref count));
                Assert.Equal(0, ControlUtilities.ResumeDrawingCounted(label, ref count));
                Assert.Equal(0, ControlUtilities.ResumeDrawingCounted(label, ref count));

                string path = "/home/appraiser/reports/2026/december/smith/report.zap";
                // The allowed width is the measured width of the expected text plus 2 pixels, so
                // the leading folders must collapse into "..." to fit. At 5000 pixels the whole
                // path fits and comes back unchanged.
                string compact = ControlUtilities.CompactPath(label, path, TextRenderer.MeasureText("/.../smith/report.zap", label.Font).Width + 2);
                Assert.Equal("/.../smith/report.zap", compact);
                Assert.Equal(path, ControlUtilities.CompactPath(label, path, 5000));
                form.Close();
            }
        }
    }
}
