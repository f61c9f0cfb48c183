/*
 * Opens TOTAL report packages with TotalXmlData and checks field editing, saving, attachments,
 * style-sheet transformation and MISMO detection. Package copies the chosen files from the Data038
 * folder beside the test binaries into a source folder under a per-test temp root and zips them,
 * so each test works on its own copy. TotalXmlData unpacks into a working directory, which the
 * first test expects to be gone after disposal. The last two tests build their XML in memory and
 * need no package.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using eldefen.Appraisal.XmlData;
using eldefen.Appraisal.XmlData.Mismo;
using eldefen.Appraisal.XmlData.TOTAL;
using Xunit;

namespace eldefen.Tests
{
    public class TotalXmlDataTests : IDisposable
    {
        /// <summary>
        /// Resolved from the app domain's base directory, so the data files must be copied to the
        /// test output folder.
        /// </summary>
        private static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data038");
        /// <summary>
        /// Created in the constructor and deleted in Dispose, where an IOException on delete is
        /// ignored.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "xml038_" + Guid.NewGuid().ToString("N"));

        public TotalXmlDataTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// A TOTAL report package (Report.zip) of the given data files.
        /// </summary>
        private string Package(string name, params string[] files)
        {
            // The name keeps the source folders and zips of one test apart, e.g. "Report" gives
            // Report_src and Report.zip.
            string src = Path.Combine(m_dir, name + "_src");
            Directory.CreateDirectory(src);
            foreach (string file in files)
                File.Copy(Path.Combine(DataDir, file), Path.Combine(src, file));
            string zip = Path.Combine(m_dir, name + ".zip");
            // The source folder itself is not included, so the data files sit at the archive root.
            ZipFile.CreateFromDirectory(src, zip);
            return zip;
        }

        [Fact]
        public void AReportPackage_OpensChangesAFieldSavesAndReadsBack()
        {
            string package = Package("Report", "Report.xml", "front.jpg");
            string workingDir;

            using (TotalXmlData data = new TotalXmlData(package))
            {
                // The form is looked up by the code "1004" and the key "UAD"; the transformation
                // test reaches the same form as "1004UAD".
                Assert.True(data.TryGetForm("1004", "UAD", out TotalXmlData.FormData form));
                Assert.True(form.Major);
                Assert.Equal("12 Elm Street", form["Address"].Text);
                Assert.Equal("front.jpg", form.Photos[0].FileName);
                Assert.Equal("JPG", form.Photos[0].FileType);
                // The order form is present beside the report form and is not major.
                Assert.False(data.OrderForm.Major);

                form["Address"].Text = "14 Oak Avenue";
                // Saves back into the package zip that is reopened below.
                data.Save(true);
                workingDir = data.WorkingDirectory;
            }
            // Disposing removes the unpacked working directory.
            Assert.False(Directory.Exists(workingDir));

            using (TotalXmlData data = new TotalXmlData(package))
            {
                Assert.True(data.TryGetForm("1004", "UAD", out TotalXmlData.FormData form));
                Assert.Equal("14 Oak Avenue", form["Address"].Text);
                // The ORDER form added on the first open was saved and is found again, not added twice.
                Assert.Single(data.Forms.FindAll(f => f.FormCode == "ORDER"));
                string photo = data.Files.Find(f => Path.GetFileName(f) == "front.jpg");
                // The photo's bytes survive the save and reopen unchanged.
                Assert.Equal(File.ReadAllBytes(Path.Combine(DataDir, "front.jpg")), File.ReadAllBytes(photo));
            }
        }

        [Fact]
        public void APackageWithoutReportXml_IsRefusedAndLeavesNoFolderBehind()
        {
            string package = Package("Photos", "front.jpg");
            // Counting *.temp folders in the temp directory before and after shows that a failed
            // open leaves no extra folder of that pattern.
            int before = Directory.GetDirectories(Path.GetTempPath(), "*.temp").Length;

            // Assert.Throws matches the exact type, so the constructor throws a plain Exception,
            // not a subclass.
            Exception e = Assert.Throws<Exception>(() => new TotalXmlData(package));

            Assert.Equal("There is no valid data source file in zip archive.", e.Message);
            Assert.Equal(before, Directory.GetDirectories(Path.GetTempPath(), "*.temp").Length);
        }

        [Fact]
        public void AReport_IsTransformedByTheStyleSheetOfItsFormFromThePackage()
        {
            string fallback = Path.Combine(m_dir, "fallback");
            Directory.CreateDirectory(fallback);
            // The style-sheet zip, holding 1004UAD.xsl and common.xsl, is moved to XtfDefault.zip
            // in the folder handed to XmlTransformation.
            string xtf = Package("XtfDefault", "1004UAD.xsl", "common.xsl");
            File.Move(xtf, Path.Combine(fallback, "XtfDefault.zip"));

            XmlTransformation transformation = new XmlTransformation(fallback, null);
            using (TotalXmlData data = new TotalXmlData(Package("Report", "Report.xml", "front.jpg")))
            {
                // Changed only in memory and never saved, yet the result below carries it, so
                // ConvertXml works from the live XMLDocument.
                data.Forms["1004UAD"]["Address"].Text = "14 Oak Avenue";

                Assert.True(transformation.IsConversionSupported("XAP", data.XMLDocument));
                XmlDocument result = transformation.ConvertXml("ToXap", "XAP", "1004UAD", data.XMLDocument);

                XmlElement property = (XmlElement)result.SelectSingleNode("/VALUATION_RESPONSE/PROPERTY");
                Assert.Equal("14 Oak Avenue", property.GetAttribute("_StreetAddress"));
                // The city is not edited: Springfield comes from Report.xml.
                Assert.Equal("Springfield", property.GetAttribute("_City"));
                Assert.Equal("front.jpg", ((XmlElement)result.SelectSingleNode("/VALUATION_RESPONSE/PHOTO")).GetAttribute("_FileName"));
            }
            // The package holds only 1004UAD.xsl and common.xsl, and form code 1073 is reported as
            // unsupported.
            Assert.False(transformation.IsConversionSupported("XAP", "1073"));
        }

        [Fact]
        public void TheMismoXmlAttachment_IsTheMismoFileOfTheReport()
        {
            using (TotalXmlData data = new TotalXmlData(Package("Report", "Report.xml", "front.jpg")))
            {
                // The PDF attachment comes before the MISMO one, so the lookup must go by TYPE,
                // not by position.
                data.XMLDocument.SelectSingleNode("/REPORT/ADDENDA/ATTACHMENTS").InnerXml =
                    "<ATTACHMENT TYPE=\"APPRAISALPDF\"><FILENAME>Report.pdf</FILENAME></ATTACHMENT>" +
                    "<ATTACHMENT TYPE=\"MISMOXML\"><FILENAME>Mismo.xml</FILENAME></ATTACHMENT>";

                // The result is the file name joined to the working directory; the file itself is
                // never created.
                Assert.Equal(Path.Combine(data.WorkingDirectory, "Mismo.xml"), data.GetAttachment(TotalXmlData.AttachmentType.MismoXml));
            }
        }

        [Fact]
        public void EachXap_ReportsTheSubjectOfItsOwnFields()
        {
            // Builds a Xap string holding one 1004UAD form with Address and City fields.
            Func<string, string, string> xap = (address, city) =>
            {
                TotalXmlForm form = new TotalXmlForm("1004UAD", "Uniform Residential Appraisal Report");
                form.AddField(new TotalXmlField("Address", address));
                form.AddField(new TotalXmlField("City", city));
                return "<Xap version=\"1.0\">" + form.ToXmlNode().OuterXml + "</Xap>";
            };

            // Two documents parsed from separately built forms; the asserts show each reads its
            // own values and nothing carries over between parses.
            TOTALXmlDocument cedar = TOTALXmlDocument.FromXap(xap("3 Cedar Court", "Peoria"));
            TOTALXmlDocument maple = TOTALXmlDocument.FromXap(xap("8 Maple Drive", "Decatur"));

            Assert.Equal("3 Cedar Court", cedar.SubjectAddress);
            Assert.Equal("Peoria", cedar.SubjectCity);
            Assert.Equal("8 Maple Drive", maple.SubjectAddress);
            Assert.Equal("Decatur", maple.SubjectCity);
        }

        [Fact]
        public void AMismoDocumentOfADottedVersion_IsMismo()
        {
            XmlDocument xml = new XmlDocument();
            // A version with a dot, "2.6", still counts as MISMO.
            xml.LoadXml("<VALUATION_RESPONSE MISMOVersionID=\"2.6\"/>");
            Assert.True(new MismoDocument(xml).IsMismoDocument);
        }
    }
}
