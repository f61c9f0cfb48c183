using System;
using System.IO;
using eldefen.Appraisal.Report;
using SpreadsheetGear;
using Xunit;

namespace eldefen.Tests
{
    public class SpreadsheetAndSpellTests : IDisposable
    {
        static readonly string FormsDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(SpreadsheetAndSpellTests).Assembly.CodeBase).LocalPath), "Data");

        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t046s_" + Guid.NewGuid().ToString("N"));

        public SpreadsheetAndSpellTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        // Job: a worksheet opened with its links takes the report field's value into the linked cell,
        // and a formula cell computes from it.
        [Fact]
        public void AWorksheetOpenedWithItsLinksComputesFromTheReportField()
        {
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "<FIELD NAME=\"Price\">1500</FIELD>");
            string book = Path.Combine(m_dir, "Rent.xml"), info = Path.Combine(m_dir, "RentInfo.xml");
            File.WriteAllText(book, "<Workbook><Worksheet Name='Rent'><Cell Address='B1' Formula='12'/>" +
                "<Cell Address='C3' Formula='=B12*B1-SUM(B1:B12)/2'/></Worksheet></Workbook>");
            File.WriteAllText(info, "<SpreadsheetInfo Workbook='Rent'><SpreadsheetItem FieldName='Price' Cell='B12' LinkType='Price' " +
                "FormCode='TwoPageForm' SecCode='' FirstComp='0' FirstListing='0' FirstRental='0'/></SpreadsheetInfo>");

            using (alaReport report = new alaReport(FormsDir))
            using (SpreadsheetEngine engine = new SpreadsheetEngine(report, null))
            {
                Assert.True(report.Open(file));
                engine.OpenWorksheet(book, info);

                IRange cell = engine.WorkbookView.ActiveWorksheet.Cells["C3"];
                Assert.Equal(1500 * 12 - (12 + 1500) / 2.0, cell.Value);
                Assert.Equal("1500", engine.Data.Items["Price"].Value);
            }
        }
    }
}
