/*
 * Writes PDFs through wPDFEngine, PDFWriter and PDFControl, then reopens them with PdfSharp to
 * check page count, title, page size, rotation, encryption and drawn content. Drawn content is
 * read from the page's single image XObject. Its soft mask gives one alpha byte per pixel, so a
 * painted spot reads 255 or at least above 0, and an untouched spot reads 0. Each test writes a
 * uniquely named file in the temp folder. The writer tests compare the two PDFLibrary choices with
 * a named, an empty and a never-set reference printer, and also cover passwords, permissions and
 * paper formats.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using eldefen.Common.PDFLib;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Xunit;

namespace eldefen.Tests
{
    public class PDFEngineTests
    {
        // The reference device context the writer would get from the reference printer.
        private static T WithReferenceDC<T>(Func<IntPtr, T> job)
        {
            // A 10 x 10 bitmap's Graphics provides the HDC. GetHdc must be paired with ReleaseHdc,
            // which finally does even when the job throws.
            using (Bitmap refBmp = new Bitmap(10, 10))
            using (Graphics refG = Graphics.FromImage(refBmp))
            {
                IntPtr hdc = refG.GetHdc();
                try { return job(hdc); }
                finally { refG.ReleaseHdc(hdc); }
            }
        }

        private static PdfDictionary PageImage(PdfPage page)
        {
            // Single throws unless exactly one referenced XObject is an /Image, so a page with
            // none or with two fails the test.
            PdfDictionary xobjects = page.Resources.Elements.GetDictionary("/XObject");
            return xobjects.Elements.Values.OfType<PdfReference>()
                .Select(r => (PdfDictionary)r.Value)
                .Single(d => d.Elements.GetName("/Subtype") == "/Image");
        }

        // Alpha of the page image at (x, y) in points (the page image has one pixel per point).
        private static byte Alpha(PdfDictionary image, int x, int y)
        {
            // The mask is read as one byte per pixel, row by row. On a 612-wide mask, (110, 220)
            // is byte 220 * 612 + 110 = 134750.
            PdfDictionary mask = (PdfDictionary)image.Elements.GetReference("/SMask").Value;
            int w = mask.Elements.GetInteger("/Width");
            return mask.Stream.UnfilteredValue[y * w + x];
        }

        [Fact]
        public void WPDFEngine_WritesTwoPagesWithTextAndImage()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            PDFSettings settings = new PDFSettings();
            // Soft masks need PDF 1.4; the same version is passed again to BeginDoc.
            settings.PDFVersion = PDFVersion.v14;
            using (Bitmap photo = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(photo))
                    g.Clear(Color.Red);
                bool ok = WithReferenceDC(hdc =>
                {
                    using (wPDFEngine engine = new wPDFEngine(settings))
                    {
                        engine.Title = "Report";
                        // Each step's result is combined into done with &=, so a false from any
                        // step makes the final result false.
                        bool done = engine.BeginDoc(path, hdc, PDFVersion.v14);
                        for (int page = 1; page <= 2; page++)
                        {
                            done &= engine.StartPage(612, 792, false);
                            using (Font font = new Font(FontFamily.GenericSansSerif, 24))
                                engine.Canvas.DrawString("Page " + page, font, Brushes.Black, 72, 72);
                            // The 40 x 20 source is scaled into 80 x 40 at (72, 200), covering x
                            // 72 to 152 and y 200 to 240; that is why (110, 220) reads 255.
                            engine.DrawTransparentImage(engine.Canvas, photo, new Rectangle(72, 200, 80, 40),
                                0, 0, photo.Width, photo.Height, GraphicsUnit.Pixel, null);
                            done &= engine.EndPage();
                        }
                        // & rather than && lets EndDoc run even when an earlier step already
                        // failed.
                        return done & engine.EndDoc();
                    }
                });
                Assert.True(ok);
            }

            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, doc.PageCount);
                Assert.Equal("Report", doc.Info.Title);
                foreach (PdfPage page in doc.Pages)
                {
                    // Width is checked to one decimal place: 612 points is 8.5 inches.
                    Assert.Equal(612, page.Width.Point, 1);
                    PdfDictionary image = PageImage(page);
                    // text strokes around (72..150, 72..100), the image at (72..152, 200..240),
                    // nothing drawn below them
                    Assert.Contains(Enumerable.Range(72, 80), x => Alpha(image, x, 90) > 0);
                    Assert.Equal(255, Alpha(image, 110, 220));
                    // (300, 500) lies below both the text and the image.
                    Assert.Equal(0, Alpha(image, 300, 500));
                }
            }
            File.Delete(path);
        }

        // The writer's job: two pages with text and an image through the wPDF engine, against the
        // reference printer's device context (CreateDC/DeleteDC: stubs/win32 under Mono).
        [Fact]
        public void PDFWriter_WPDF_WritesTwoPagesWithTextAndImage()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (Bitmap photo = new Bitmap(40, 20))
            using (PDFWriter writer = new PDFWriter(PDFLibrary.wPDFControl))
            {
                using (Graphics g = Graphics.FromImage(photo))
                    g.Clear(Color.Red);
                // The writer gets its device context from this name, not from the test.
                writer.ReferencePrinterName = "Reference Printer";
                Assert.True(writer.BeginDoc(path));
                for (int page = 1; page <= 2; page++)
                {
                    Assert.True(writer.StartPage(612, 792, false));
                    using (Font font = new Font(FontFamily.GenericSansSerif, 24))
                        writer.Canvas.DrawString("Page " + page, font, Brushes.Black, 72, 72);
                    writer.DrawTransparentImage(writer.Canvas, photo, new Rectangle(72, 200, 80, 40),
                        0, 0, photo.Width, photo.Height, GraphicsUnit.Pixel, null);
                    Assert.True(writer.EndPage());
                }
                Assert.True(writer.EndDoc());
            }

            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, doc.PageCount);
                foreach (PdfPage page in doc.Pages)
                {
                    PdfDictionary image = PageImage(page);
                    Assert.Contains(Enumerable.Range(72, 80), x => Alpha(image, x, 90) > 0);
                    Assert.Equal(255, Alpha(image, 110, 220));
                    Assert.Equal(0, Alpha(image, 300, 500));
                }
            }
            File.Delete(path);
        }

        // Without a reference printer the wPDF engine records against the screen DC (GetDC(0)).
        [Fact]
        public void PDFWriter_WPDF_WithoutReferencePrinter_UsesScreenDC()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PDFWriter writer = new PDFWriter(PDFLibrary.wPDFControl))
            {
                // With an empty name the fill at 10 to 30 must still reach the page, so (20, 20)
                // is opaque.
                writer.ReferencePrinterName = "";
                Assert.True(writer.BeginDoc(path));
                Assert.True(writer.StartPage(612, 792, false));
                writer.Canvas.FillRectangle(Brushes.Blue, 10, 10, 20, 20);
                writer.EndPage();
                writer.EndDoc();
            }
            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                Assert.Equal(255, Alpha(PageImage(doc.Pages[0]), 20, 20));
            File.Delete(path);
        }

        // The Bytescout engine needs the reference printer's DC: without a printer nothing is begun.
        [Fact]
        public void PDFWriter_ByteScout_WithoutReferencePrinter_BeginsNothing()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PDFWriter writer = new PDFWriter(PDFLibrary.ByteScout))
            {
                writer.ReferencePrinterName = "";
                // Every call fails and Canvas stays null, so no file is created.
                Assert.False(writer.BeginDoc(path));
                Assert.False(writer.StartPage(612, 792, false));
                Assert.Null(writer.Canvas);
                Assert.False(writer.EndDoc());
            }
            Assert.False(File.Exists(path));
        }

        // A writer whose reference printer was never set begins as with an empty name: the wPDF engine
        // writes the page, the Bytescout engine begins nothing.
        [Fact]
        public void PDFWriter_ReferencePrinterNeverSet_BeginsAsWithoutPrinter()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            // A name never set behaves like an empty one: this engine begins nothing, while the
            // wPDF writer below writes a one-page file.
            using (PDFWriter writer = new PDFWriter(PDFLibrary.ByteScout))
                Assert.False(writer.BeginDoc(path));
            using (PDFWriter writer = new PDFWriter(PDFLibrary.wPDFControl))
            {
                Assert.True(writer.BeginDoc(path));
                Assert.True(writer.StartPage(612, 792, false));
                writer.EndPage();
                Assert.True(writer.EndDoc());
            }
            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                Assert.Equal(1, doc.PageCount);
            File.Delete(path);
        }

        // An encrypted PDF through the writer: it asks for its password, and the key length and
        // permissions set on the writer reach the engine (SetAllProps' integer settings).
        [Fact]
        public void PDFWriter_WPDF_WithPassword_WritesEncryptedPDFWithPermissions()
        {
            string path = WritePasswordedPage(writer =>
            {
                writer.SecurityKeyLength = PDFSecurityKeyLength.Use128BitKey;
                writer.AllowPrint = true;
            });

            // Opening without a password must throw; the user password "user" opens the file.
            Assert.ThrowsAny<Exception>(() => PdfReader.Open(path, PdfDocumentOpenMode.Import).Dispose());
            using (PdfDocument doc = PdfReader.Open(path, "user", PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, doc.PageCount);
                PdfDictionary encrypt = doc.SecurityHandler;
                // /Length is the key length in bits, so 128 matches Use128BitKey.
                Assert.Equal(128, encrypt.Elements.GetInteger("/Length"));
                int permissions = encrypt.Elements.GetInteger("/P");
                Assert.NotEqual(0, permissions & 4);      // print
                Assert.NotEqual(0, permissions & 2048);   // full-quality print
                Assert.Equal(0, permissions & 8);         // no changes
                Assert.Equal(0, permissions & 16);        // no copying
            }
            File.Delete(path);
        }

        // BeginDoc with a file name alone keeps the permissions the caller set on the writer.
        [Fact]
        public void PDFWriter_WPDF_BeginDocWithFileName_KeepsCallersPermissions()
        {
            string path = WritePasswordedPage(writer =>
            {
                // Print off and extract on gives /P with bit value 4 clear and 16 set, showing
                // BeginDoc(path) kept both settings.
                writer.AllowPrint = false;
                writer.AllowExtractContent = true;
            });
            using (PdfDocument doc = PdfReader.Open(path, "user", PdfDocumentOpenMode.Import))
            {
                int permissions = doc.SecurityHandler.Elements.GetInteger("/P");
                Assert.Equal(0, permissions & 4);         // no printing
                Assert.NotEqual(0, permissions & 16);     // copying
            }
            File.Delete(path);
        }

        /// <summary>One page through a wPDF writer with user and owner passwords, set up further by the
        /// caller before BeginDoc with a file name; returns the PDF's path.</summary>
        static string WritePasswordedPage(Action<PDFWriter> setUp)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PDFWriter writer = new PDFWriter(PDFLibrary.wPDFControl))
            {
                writer.ReferencePrinterName = "Reference Printer";
                writer.UserPassword = "user";
                writer.OwnerPassword = "owner";
                // setUp runs after the passwords are set and before BeginDoc, so its settings are
                // in place when the document begins.
                setUp(writer);
                Assert.True(writer.BeginDoc(path));
                Assert.True(writer.StartPage(612, 792, false));
                writer.EndPage();
                Assert.True(writer.EndDoc());
            }
            return path;
        }

        // StartPage with a paper format: a landscape Letter page is a 612 x 792 point sheet turned by 90
        // degrees, drawn in landscape.
        [Fact]
        public void PDFWriter_WPDF_StartPageWithFormat_WritesLandscapeLetterPage()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PDFWriter writer = new PDFWriter(PDFLibrary.wPDFControl))
            {
                writer.ReferencePrinterName = "Reference Printer";
                Assert.True(writer.BeginDoc(path));
                // The landscape canvas is 792 wide, so a fill at x 700 lies past the 612 width of
                // a portrait page.
                Assert.True(writer.StartPage(ePage.Letter, true));
                // drawn in landscape, right of where a portrait Letter page ends
                writer.Canvas.FillRectangle(Brushes.Blue, 700, 20, 20, 20);
                writer.EndPage();
                Assert.True(writer.StartPage(ePage.DinA4, false));
                writer.EndPage();
                Assert.True(writer.EndDoc());
            }
            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(612, doc.Pages[0].Width.Point, 1);
                Assert.Equal(792, doc.Pages[0].Height.Point, 1);
                Assert.Equal(90, doc.Pages[0].Elements.GetInteger("/Rotate"));
                // turned back onto the portrait sheet: landscape (x, y) lies at (y, 791 - x)
                Assert.Equal(255, Alpha(PageImage(doc.Pages[0]), 30, 81));
                // The blue point (710, 30) maps to (30, 791 - 710) = (30, 81); swapping the
                // coordinates to (81, 30) must read 0, which proves the page was turned.
                Assert.Equal(0, Alpha(PageImage(doc.Pages[0]), 81, 30));
                // A4 is 595 x 842 points, written unrotated after the landscape page.
                Assert.Equal(595, doc.Pages[1].Width.Point, 1);
                Assert.Equal(842, doc.Pages[1].Height.Point, 1);
                Assert.Equal(0, doc.Pages[1].Elements.GetInteger("/Rotate"));
            }
            File.Delete(path);
        }

        // The control's StartPage with a paper format, and without one (of DefaultSize): the format's
        // portrait size in points.
        [Fact]
        public void PDFControl_StartPageWithFormat_WritesPageOfThatSize()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PDFControl control = new PDFControl())
            {
                Assert.True(control.BeginDoc(path));
                Assert.True(control.StartPage(ePage.Letter, false));
                control.EndPage();
                // DefaultSize must be set before the parameterless StartPage, which then uses A4.
                control.DefaultSize = ePage.DinA4;
                Assert.True(control.StartPage());
                control.EndPage();
                control.EndDoc();
            }
            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(612, doc.Pages[0].Width.Point, 1);
                Assert.Equal(792, doc.Pages[0].Height.Point, 1);
                Assert.Equal(595, doc.Pages[1].Width.Point, 1);
                Assert.Equal(842, doc.Pages[1].Height.Point, 1);
            }
            File.Delete(path);
        }

        [Fact]
        public void PDFControl_SecondBeginDocWhileOpen_Throws()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PDFControl control = new PDFControl())
            {
                Assert.True(control.BeginDoc(path));
                // A second BeginDoc while a document is open throws wPDFBaseException; the control
                // is then disposed with the first document still open.
                Assert.Throws<wPDFBaseException>(() => control.BeginDoc(path));
            }
            File.Delete(path);
        }
    }
}
