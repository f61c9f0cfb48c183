/*
 * Tests printing and printer profiles against a temporary core settings folder, in the
 * Core013Settings collection. One test writes a two-page report, opens it with alaReport on the
 * forms in the Data folder and prints it to PDF through PrintManager. It then checks the PDF with
 * PdfSharp for page count, page size in points and dark pixels where the Price field is drawn. The
 * other tests add, select, save, reread and delete printer profiles kept under the WINTOTAL node
 * of the common settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using eldefen.Appraisal.Print;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Core013Settings")]
    public class PrintTests : IDisposable
    {
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(PrintTests).Assembly.CodeBase).LocalPath), "Data");

        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();

        public void Dispose() { m_folder.Dispose(); }

        /// <summary>WinTOTAL's common settings, which hold its node (SETTINGS/WINTOTAL) for the printer profiles.</summary>
        static CommonSettings WinTOTALSettings()
        {
            var common = new CommonSettings("node");
            if (common.SettingsDoc.SelectSingleNode("SETTINGS/WINTOTAL") == null)
                common.SettingsDoc.DocumentElement.AppendChild(common.SettingsDoc.CreateElement("WINTOTAL"));
            return common;
        }

        [Fact]
        public void AReportIsPrintedToAPdfOfItsPages()
        {
            // AlaReportTests.MakeReport writes a report file for the two-page form with the given
            // field XML and returns its path.
            string file = AlaReportTests.MakeReport(m_folder.Root, "TwoPageForm", "<FIELD NAME=\"Price\">88.00</FIELD>");
            string pdf = Path.Combine(m_folder.Root, "Report.pdf");

            using (var report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                var manager = new PrintManager(report, new UserSettings("TEST", m_folder.Root), WinTOTALSettings(), false, true);
                // NoLaunch leaves the PDF unopened after printing, so the file can be read right
                // away.
                manager.SendToPrinter(PrintMode.PDF, pdf, PDFLaunchMode.NoLaunch, PDFPrintOptions.None, null);
                Assert.True(manager.PrintSuccess);
                Assert.Equal(pdf, manager.PdfFileName);
            }

            using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, doc.PageCount);
                // 612 × 792 points is 8.5 × 11 inches at 72 points per inch.
                Assert.Equal(612, (int)Math.Round(doc.Pages[0].Width.Point));
                Assert.Equal(792, (int)Math.Round(doc.Pages[0].Height.Point));

                // The page image (a pixel a point) shows the report's Price in its field, 1 inch from the left and top.
                var image = doc.Pages[0].Resources.Elements.GetDictionary("/XObject").Elements.Values
                    .OfType<PdfSharp.Pdf.Advanced.PdfReference>().Select(r => (PdfSharp.Pdf.PdfDictionary)r.Value)
                    .Single(d => d.Elements.GetName("/Subtype") == "/Image");
                int width = image.Elements.GetInteger("/Width");
                byte[] rgb = image.Stream.UnfilteredValue;
                // At one pixel per point, 1 inch is 72 pixels, so x runs from 72 to 141 and y from
                // 72 to 89. A pixel counts as ink when its first byte is below 128, with 3 bytes
                // per pixel stored row by row.
                Assert.Contains(Enumerable.Range(72, 70), x => Enumerable.Range(72, 18).Any(y => rgb[(y * width + x) * 3] < 128));
            }
        }

        [Fact]
        public void APrinterProfileIsSavedAndReadBack()
        {
            var profiles = new PrinterProfiles(WinTOTALSettings());
            // The values after the name come in printer groups. The reread below checks the main
            // printer, its top margin "0.40" and the photo printer.
            Assert.True(profiles.AddProfile("Legal tray", "Office Laser", "0.9", "0.25", "0.40", "True",
                "Photo Jet", "1.0", "0.5", "0.5", "False", "", "0.0", "0.5", "0.5"));
            // A name that already exists is refused with false, and the first profile is kept.
            Assert.False(profiles.AddProfile("Legal tray", "Other", "1", "0", "0", "False", "", "1", "0", "0", "False", "", "1", "0", "0"));
            profiles.SetCurrentProfile("Legal tray");
            profiles.Save();

            // A fresh CommonSettings reads what Save wrote, and the list starts with the built-in
            // "Default Profile".
            var reread = new PrinterProfiles(new CommonSettings("node"));
            Assert.Equal(new[] { "Default Profile", "Legal tray" }, reread.ProfileList);
            reread.SetCurrentProfile("Legal tray");
            Assert.Equal("Office Laser", reread.MainPrinter);
            Assert.Equal("0.40", reread.MainTopMargin);
            Assert.Equal("Photo Jet", reread.PhotoPrinter);
        }

        [Fact]
        public void TheProfileListFollowsProfilesAddedAndDeleted()
        {
            var profiles = new PrinterProfiles(WinTOTALSettings());
            Assert.True(profiles.AddProfile("Legal tray", "Office Laser", "0.9", "0.25", "0.40", "True",
                "", "1.0", "0.5", "0.5", "False", "", "0.0", "0.5", "0.5"));
            Assert.Equal(new[] { "Default Profile", "Legal tray" }, profiles.ProfileList);
            // DeleteProfile updates ProfileList at once, without a Save.
            profiles.DeleteProfile("Legal tray");
            Assert.Equal(new[] { "Default Profile" }, profiles.ProfileList);
        }
    }
}
