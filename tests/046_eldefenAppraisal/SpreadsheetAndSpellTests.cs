/*
 * Covers the spreadsheet links and the spell check of the appraisal code. The tests use a workbook
 * whose cell takes a report field's value, a links file that must survive a save and reload, and
 * the C1 spell checker reading text through TXTextSpellChecker. The spreadsheet test opens the
 * report before the worksheet, because the worksheet's link to Price reads from that report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using C1.Win.C1SpellChecker;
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
            // B1 holds 12, and C3 refers to B12, which has no value in the workbook until the link
            // fills it.
            File.WriteAllText(book, "<Workbook><Worksheet Name='Rent'><Cell Address='B1' Formula='12'/>" +
                "<Cell Address='C3' Formula='=B12*B1-SUM(B1:B12)/2'/></Worksheet></Workbook>");
            // The link ties the Price field of TwoPageForm to cell B12.
            File.WriteAllText(info, "<SpreadsheetInfo Workbook='Rent'><SpreadsheetItem FieldName='Price' Cell='B12' LinkType='Price' " +
                "FormCode='TwoPageForm' SecCode='' FirstComp='0' FirstListing='0' FirstRental='0'/></SpreadsheetInfo>");

            using (alaReport report = new alaReport(FormsDir))
            using (SpreadsheetEngine engine = new SpreadsheetEngine(report, null))
            {
                Assert.True(report.Open(file));
                engine.OpenWorksheet(book, info);

                IRange cell = engine.WorkbookView.ActiveWorksheet.Cells["C3"];
                // With B12 = 1500 and B1 = 12, C3 = 1500*12 - (12+1500)/2 = 18000 - 756 = 17244.
                // SUM(B1:B12) counts only the two filled cells.
                Assert.Equal(1500 * 12 - (12 + 1500) / 2.0, cell.Value);
                // The link's own record keeps the field value as text.
                Assert.Equal("1500", engine.Data.Items["Price"].Value);
            }
        }

        // Job: a links file is saved and read back; a workbook name with an apostrophe comes back whole.
        [Fact]
        public void ALinksFileWithAnApostropheInItsWorkbookNameSavesAndReadsBack()
        {
            string info = Path.Combine(m_dir, "Info.xml"), saved = Path.Combine(m_dir, "Saved.xml");
            // The name is in double quotes so the apostrophe is legal in the XML. The save must
            // keep it quoted or escaped for the reload to read the whole name.
            File.WriteAllText(info, "<SpreadsheetInfo Workbook=\"O'Neil Rent\"><SpreadsheetItem FieldName='Form' Cell='A1' " +
                "LinkType='FormName' FormCode='TwoPageForm' SecCode='' FirstComp='0' FirstListing='0' FirstRental='0' " +
                "Workbook=\"O'Neil Rent\"/></SpreadsheetInfo>");

            var data = new SpreadsheetData();
            Assert.True(data.LoadDataFile(info));
            Assert.True(data.SaveDataFile(saved));

            var back = new SpreadsheetData();
            Assert.True(back.LoadDataFile(saved));
            Assert.Equal("O'Neil Rent", back.Workbook);
        }

        // Job: the spell checker reads the report text through TXTextSpellChecker and selects each misspelt word there.
        [Fact]
        public void TheSpellCheckerFindsAMisspeltWordInTheReportText()
        {
            using (var editor = new TXTextSpellChecker())
            using (var checker = new C1SpellChecker())
            {
                var found = new List<string>();
                // Each bad word is recorded with its start offset and the editor's selected text,
                // which shows that the checker selected the word in the control itself.
                checker.BadWordFound += (s, e) => found.Add(e.BadWord.Start + ":" + e.Editor.SelectedText);

                editor.Text = "The house was recieved";
                Assert.Equal(1, checker.CheckControl(editor));
                // The offset is 14 because "The house was " is fourteen characters long.
                Assert.Equal(new[] { "14:recieved" }, found);

                editor.Text = "The house was received";
                Assert.Equal(0, checker.CheckControl(editor));
                // The second check adds nothing, so the list still holds only the word from the
                // first run.
                Assert.Single(found);
            }
        }
    }
}
