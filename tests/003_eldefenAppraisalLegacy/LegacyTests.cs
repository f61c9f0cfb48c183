/*
 * Runs the legacy converters on fixtures from the Data003 folder, each test working in a fresh
 * GUID-named temp folder that Dispose deletes. A legacy report folder is zipped into a .zap
 * archive and converted by LegacyReports into a LegacyReport with field data and TOTAL XML. By
 * default the conversion also leaves a backup and a .zip TOTAL package holding the photo and the
 * history beside the archive. A read-only conversion writes nothing there. The other tests convert
 * sketch XML between the desktop and phone formats and read SuperX field files.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Xml;
using eldefen.Appraisal.Legacy;
using eldefen.Appraisal.Legacy.Containers;
using eldefen.Appraisal.Legacy.Converters;
using eldefen.Appraisal.Library;
using eldefen.Appraisal.XmlData.TOTAL;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class LegacyTests : IDisposable
    {
        private static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data003");
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder and sees no
        /// other test's output.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "legacy003_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One SettingsManager over an empty Hashtable is shared by the converters and the iPhone
        /// sketch calls.
        /// </summary>
        private readonly SettingsManager m_settings = new SettingsManager(ProductInfo.Applications.WinTOTAL, new Hashtable());

        public LegacyTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // An IOException while deleting is swallowed so cleanup cannot fail a test. The folder
            // may then stay in the temp directory.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ALegacyArchive_IsConvertedToTOTALXmlAndAPackageBesideIt()
        {
            string zap = Path.Combine(m_dir, "Smith.zap");
            // The fixture folder is zipped on the fly, so the .zap is a plain zip of the legacy
            // files.
            ZipFile.CreateFromDirectory(Path.Combine(DataDir, "Smith"), zap);
            LegacyReports converter = new LegacyReports(zap, m_settings, 10);

            // With only the path, the conversion also writes Backups/<name>.zap.bak and a .zip
            // package of the same base name, both checked below.
            LegacyReport report = converter.Converter(zap);

            Assert.Equal("1004", report.MajorForm);
            Assert.Equal("9.1.0", converter.GetReportVersion(zap));
            Assert.True(converter.ReportIsSigned(zap));
            LegacyReportForm form = report.TryGetMajorForm();
            Assert.Equal("14 Oak Avenue", form.FieldData["Address"]);
            // A multi-line comment keeps its line break as "\n".
            Assert.Equal("Good condition.\nNo repairs needed.", form.FieldData["Comments"]);
            Assert.True(form.Fields.Find(f => f.FieldName == "Address").Locked);
            Assert.False(form.Fields.Find(f => f.FieldName == "City").Locked);
            Assert.Equal("1850", report.SuperFields["GLA"].FieldText);
            Assert.True(File.Exists(Path.Combine(m_dir, "Backups", "Smith.zap.bak")));

            // The package is a TOTAL report that 038 opens, with the photo and the history.
            using (TotalXmlData data = new TotalXmlData(Path.Combine(m_dir, "Smith.zip")))
            {
                Assert.True(data.TryGetForm("1004", "01", out TotalXmlData.FormData totalForm));
                Assert.True(totalForm.Major);
                Assert.Equal("14 Oak Avenue", totalForm["Address"].Text);
                Assert.Equal("FRONT.JPG", totalForm.Photos[0].FileName);
                // The history file is looked up under the whole working directory, since the test
                // does not fix its folder inside the package.
                string historyFile = Directory.GetFiles(data.WorkingDirectory, "History.xml", SearchOption.AllDirectories)[0];
                ReportHistory history = new ReportHistory(historyFile);
                // The first two history entries are the creation and the signing, and the signing
                // keeps its time from the legacy data.
                Assert.Equal(new[] { "Report created", "Report signed" }, history.History.GetRange(0, 2).ConvertAll(h => h.Message));
                Assert.Equal(new DateTime(2009, 3, 4, 16, 40, 0), history.History[1].DateAdded);
            }
        }

        [Fact]
        public void ALegacyReportOpenedReadOnly_WritesNothingBesideIt_AndOtherFilesAreNoReports()
        {
            string zap = Path.Combine(m_dir, "Smith.zap");
            ZipFile.CreateFromDirectory(Path.Combine(DataDir, "Smith"), zap);
            string notAReport = Path.Combine(m_dir, "notes.zap");
            File.WriteAllText(notAReport, "plain text");

            // With the two extra true arguments, the TOTAL XML is still built in memory
            // (DocTOTALXml) but carries no PHOTO node. No backup or package appears in the folder.
            LegacyReport report = new LegacyReports(zap, m_settings, 10).Converter(zap, true, true);

            Assert.Equal("14 Oak Avenue", report.DocTOTALXml.SelectSingleNode("/REPORT/FORMS/FORM/FIELD[@NAME='Address']").InnerText);
            Assert.Null(report.DocTOTALXml.SelectSingleNode("//PHOTO"));
            string[] names = Array.ConvertAll(Directory.GetFileSystemEntries(m_dir), Path.GetFileName);
            // Ordinal sorting puts uppercase "S" (0x53) before lowercase "n" (0x6E), so the
            // expected order is fixed regardless of culture.
            Array.Sort(names, StringComparer.Ordinal);
            Assert.Equal(new[] { "Smith.zap", "notes.zap" }, names);
            // A .zap that is only plain text gives a null report rather than an exception.
            Assert.Null(new LegacyReports(notAReport, m_settings, 10).Converter(notAReport));
        }

        [Fact]
        public void SketchFilesOfEachKind_AreConverted()
        {
            string iphone = Path.Combine(m_dir, "iphone.xml"), android = Path.Combine(m_dir, "android.xml");
            string fromIphone = Path.Combine(m_dir, "from-iphone.xml"), fromAndroid = Path.Combine(m_dir, "from-android.xml");

            // Each sketch converter returns 0 on success. The desktop-to-phone calls read the
            // desktop fixture, and the phone-to-desktop calls read the phone fixtures.
            Assert.Equal(0, iPhoneSketchConverter.ConvertDeskSketchToiPhone(Path.Combine(DataDir, "desk-sketch.xml"), iphone, m_settings));
            Assert.Equal(0, AndroidSketchConverter.ConvertDeskSketchToAndroid(Path.Combine(DataDir, "desk-sketch.xml"), android));
            Assert.Equal(0, iPhoneSketchConverter.ConvertiPhoneSketchDesk(Path.Combine(DataDir, "iphone-sketch.xml"), fromIphone, m_settings));
            Assert.Equal(0, AndroidSketchConverter.ConvertAndroidSketchToDesk(Path.Combine(DataDir, "android-sketch.xml"), fromAndroid));

            // One XmlDocument is reloaded for each output. Phone files are checked under
            // Canvas/CanvasNode, and desktop files under Sketch with Label, Wall and Area
            // elements.
            XmlDocument doc = new XmlDocument();
            doc.Load(iphone);
            Assert.Equal("Den", doc.SelectSingleNode("/Canvas/CanvasNode/LabelNode[@X='120'][@Y='80']/LabelText").InnerText);
            doc.Load(android);
            Assert.Equal("0,0", ((XmlElement)doc.SelectSingleNode("/Canvas/CanvasNode/LineNode")).GetAttribute("Start"));
            doc.Load(fromIphone);
            Assert.Equal("40.5", ((XmlElement)doc.SelectSingleNode("/Sketch/Label[.='Kitchen']")).GetAttribute("Y"));
            doc.Load(fromAndroid);
            Assert.Equal("200", ((XmlElement)doc.SelectSingleNode("/Sketch/Wall")).GetAttribute("X2"));
            Assert.Equal("480", ((XmlElement)doc.SelectSingleNode("/Sketch/Area")).GetAttribute("Val"));

            // A desktop sketch without label text is not written for the phone.
            string empty = Path.Combine(m_dir, "empty.xml");
            File.WriteAllText(empty, "<Sketch><Label X='1' Y='2'></Label></Sketch>");
            // A label with no text makes the desktop-to-iPhone conversion return 3, and no output
            // file is left behind.
            Assert.Equal(3, iPhoneSketchConverter.ConvertDeskSketchToiPhone(empty, Path.Combine(m_dir, "empty-iphone.xml"), m_settings));
            Assert.False(File.Exists(Path.Combine(m_dir, "empty-iphone.xml")));
        }

        [Fact]
        public void ASuperXFile_IsRead_AndAnotherRootIsRefused()
        {
            SuperXDataReader reader = new SuperXDataReader(Path.Combine(DataDir, "Smith", "SUBJ.CFN"));

            // GetValue takes a section, a key and a default. A missing key in an existing section
            // and a missing section both give back the default.
            Assert.Equal("1962", reader.GetValue("Fields", "YearBuilt", ""));
            Assert.Equal("none", reader.GetValue("Fields", "Basement", "none"));
            Assert.Equal("none", reader.GetValue("Site", "Area", "none"));
            // The constructor itself throws FileLoadException when the XML root is not the SuperX
            // one, as in the sketch fixture.
            Assert.Throws<FileLoadException>(() => new SuperXDataReader(Path.Combine(DataDir, "desk-sketch.xml")));
        }
    }
}
