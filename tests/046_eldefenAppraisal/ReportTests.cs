/*
 * Exercises alaReport on small packages built by MakeReport. The tests open a package against the
 * Data form folder, read and change field values, save back into the same zip and reopen it. They
 * also cover a package whose form has no definition and the equality of save requests. Each test
 * instance gets its own temp directory, removed in Dispose. The preview and spreadsheet tests also
 * call MakeReport, passing their own directories.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using eldefen.Appraisal.Report;
using Xunit;

namespace eldefen.Tests
{
    public class AlaReportTests : IDisposable
    {
        // The forms are 007's test forms; a report package names them by code (FORM ID).
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(AlaReportTests).Assembly.CodeBase).LocalPath), "Data");

        /// <summary>
        /// The GUID keeps test instances from sharing a folder. The recursive delete in Dispose
        /// takes the package and its src folder with it.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t046_" + Guid.NewGuid().ToString("N"));

        public AlaReportTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        /// <summary>A TOTAL package (zip of Report.xml) with one form of the given code and fields.</summary>
        internal static string MakeReport(string dir, string formCode, string fieldsXml)
        {
            // Report.xml is written into a src subfolder and that folder is zipped, so Report.xml
            // sits at the root of the zip. formCode and fieldsXml are pasted in as raw markup, so
            // callers must pass ready XML. A second call on the same dir fails, because
            // ZipFile.CreateFromDirectory throws when Report.zip already exists.
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "Report.xml"),
                "<REPORT><V101><FILENAME>Report.xml</FILENAME></V101><FORMS>" +
                "<FORM NUM=\"1\" ID=\"" + formCode + "\" SECID=\"\" DESCRIPTION=\"Test form\" MAJOR=\"true\" COMPSLOTS=\"3\">" + fieldsXml + "</FORM>" +
                "</FORMS><ADDENDA><ATTACHMENTS/><ESIGNATURES/></ADDENDA></REPORT>");
            string zip = Path.Combine(dir, "Report.zip");
            ZipFile.CreateFromDirectory(src, zip);
            return zip;
        }

        [Fact]
        public void AReportOpensChangesSavesAndReopensWithTheChange()
        {
            string file = MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Price\">100</FIELD><FIELD NAME=\"Notes\">first</FIELD>");

            using (alaReport report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                Assert.True(report.ContainsForm("TwoPageForm"));
                Assert.Equal("100", report.GetFieldByNameValue("Price"));
                Assert.Equal("first", report.GetFieldByNameValue("Notes"));
                // A name with no field gives an empty string, not null.
                Assert.Equal("", report.GetFieldByNameValue("NoSuchField"));

                report.ReportEngine.SetFieldText("Notes", "changed");
                // Quantity is not in the package, yet it can be set, and the reopen below expects
                // it to have been written.
                report.ReportEngine.SetFieldText("Quantity", "3");
                report.Save(alaReport.SaveOptions.None);
                // A second save of the same open report is written too.
                report.ReportEngine.SetFieldText("Price", "120");
                report.Save(alaReport.SaveOptions.None);
            }

            using (alaReport report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                Assert.Equal("changed", report.GetFieldByNameValue("Notes"));
                Assert.Equal("3", report.GetFieldByNameValue("Quantity"));
                Assert.Equal("120", report.GetFieldByNameValue("Price"));
            }
        }

        [Fact]
        public void AnUntickedBoxIsSavedAsXmlReadersReadAndOpensUnticked()
        {
            string file = MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Taxable\">X</FIELD>");
            using (alaReport report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                report.ReportEngine.SetFieldText("Taxable", "");   // Approved, not in the file, stays unticked
                report.Save(alaReport.SaveOptions.None);
            }

            // The saved zip is read with a plain XmlReader outside alaReport, so the check is on
            // the file itself. The concatenation is empty only when both Taxable and Approved have
            // empty text.
            XmlDocument saved = new XmlDocument();
            using (ZipArchive zip = ZipFile.OpenRead(file))
            using (XmlReader reader = XmlReader.Create(zip.GetEntry("Report.xml").Open()))
                saved.Load(reader);
            Assert.Equal("", saved.SelectSingleNode("//FIELD[@NAME='Taxable']").InnerText + saved.SelectSingleNode("//FIELD[@NAME='Approved']").InnerText);
            using (alaReport report = new alaReport(FormsDir))
            {
                Assert.True(report.Open(file));
                // Once reopened, the cleared box reads as null rather than as an empty value.
                Assert.True(report.ReportEngine.GetFields(new[] { "Taxable" }, true)[0].IsNull);
            }
        }

        [Fact]
        public void AReportWhoseFormFileIsMissingIsNotOpened()
        {
            // NoSuchForm has no definition in the Data folder.
            string file = MakeReport(m_dir, "NoSuchForm", "");

            using (alaReport report = new alaReport(FormsDir))
            {
                Assert.False(report.Open(file));
                // A failed open leaves no file path and no loaded forms.
                Assert.Null(report.FilePath);
                Assert.Equal(0, report.FormCount);
            }
        }

        // A queued save that skips a part (as NonCriticalSaveReportException.SkipItemsInError leaves it) is
        // compared with a plain save of the same file when that one is queued.
        [Fact]
        public void ASaveThatSkipsAPartIsNotEqualToAPlainSaveOfTheSameFile()
        {
            // Two requests with the same options and file stop being equal once one of them lists
            // a sub-item to skip, so equality takes in the skip list.
            var queued = new SaveReportRequest(alaReport.SaveOptions.None, "Report.zip");
            queued.SubItemsToSkip.Add(new SaveReportSubItem(SaveReportSubItemType.AutoAdjustments));
            Assert.False(queued.Equals(new SaveReportRequest(alaReport.SaveOptions.None, "Report.zip")));
        }
    }
}
