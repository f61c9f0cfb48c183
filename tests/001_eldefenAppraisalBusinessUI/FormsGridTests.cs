/*
 * Tests FormsGrid against a real ReportEngine. LoadReport loads two forms from the Data folder
 * into the engine, puts the grid on a shown Form and fills it from the engine's DisplayPages in
 * CONTENTS mode. It returns that same list, so the tests can compare grid rows and events with the
 * page objects themselves. One test checks titles, moving rows and the OnPageMoved event. The
 * other checks marking for signing and for the table of contents, and splitting a form. Each test
 * disposes its own Form through a using block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Appraisal.BusinessUI.Controls;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using Xunit;

namespace eldefen.Tests
{
    public class FormsGridTests
    {
        /// <summary>
        /// CodeBase is a URI, so it goes through Uri.LocalPath to become a file path before its
        /// directory is taken.
        /// </summary>
        static readonly string DataDir = Path.Combine(Path.GetDirectoryName(new Uri(typeof(FormsGridTests).Assembly.CodeBase).LocalPath), "Data");

        // A report of the two-page form and the one-page list form, in a grid on a shown window;
        // the host lets forms be split.
        static List<PageCommand> LoadReport(FormsGrid grid, Form form)
        {
            // CAN_SPLIT is set on the type, not on this grid, so every test that calls LoadReport
            // relies on it. The CanSplit and SplitForm checks depend on it being true.
            FormsGrid.CAN_SPLIT = true;
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(Path.Combine(DataDir, "TwoPageForm.xml"), "TwoPageForm", "Two Page Test Form", "1"));
            Assert.True(engine.LoadForm(Path.Combine(DataDir, "ListForm.xml"), "ListForm", "List Test Form", "1"));
            form.Controls.Add(grid);
            form.Show();
            // The grid gets the engine's own page list, which is why Assert.Same against the
            // returned pages can hold later.
            Assert.True(grid.LoadGrid(engine.DisplayPages, FormsGrid.FormsGridMode.CONTENTS));
            return engine.DisplayPages;
        }

        static string[] Titles(FormsGrid grid)
        {
            // This column holds the display title, such as "Two Page Test Form [1]", while
            // grid.FormName(row) returns the form's key, such as "TwoPageForm".
            return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[(int)FormsGrid.CellIndex.FormName].Value).ToArray();
        }

        [Fact]
        public void ListsTheReportsPagesAndReordersThem()
        {
            using (Form form = new Form())
            {
                FormsGrid grid = new FormsGrid { Dock = DockStyle.Fill };
                List<PageCommand> pages = LoadReport(grid, form);
                PageCommand[] moved = null;
                grid.OnPageMoved += (from, to) => moved = new[] { from, to };

                // Each page of a multi-page form gets a bracketed page number, and the one-page
                // list form gets none.
                Assert.Equal(new[] { "Two Page Test Form [1]", "Two Page Test Form [2]", "List Test Form" }, Titles(grid));
                Assert.Equal("TwoPageForm", grid.FormName(1));
                Assert.True(grid.CanSplit(0));
                Assert.False(grid.CanSplit(2));

                // Moving row 2 to row 0 puts the list form's page ahead of both pages of the
                // two-page form. The handler receives the moved page and the page it now precedes:
                // pages[2] and pages[0].
                grid.MoveRow(2, 0);

                Assert.Equal(new[] { pages[2], pages[0] }, moved);
                Assert.Equal(new[] { "List Test Form", "Two Page Test Form [1]", "Two Page Test Form [2]" }, Titles(grid));
                // After the move, PageNumber counts 1 to 3 in row order, and the moved
                // PageCommand's own PageNumber is rewritten to "1".
                Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(0, 3).Select(grid.PageNumber));
                Assert.Equal("1", pages[2].PageNumber);
                Assert.Same(pages[2], grid.GetSelectedPage());
                List<PageCommand> order = new List<PageCommand>();
                grid.GetDisplayPages(order);
                Assert.Equal(new[] { pages[2], pages[0], pages[1] }, order);
            }
        }

        [Fact]
        public void MarksReachThePagesAndListeners_AndSplittingDropsPageNumbersFromTitles()
        {
            using (Form form = new Form())
            {
                FormsGrid grid = new FormsGrid { Dock = DockStyle.Fill };
                List<PageCommand> pages = LoadReport(grid, form);
                List<int> signed = new List<int>();
                // Only marking events (marked == true) are kept, recorded by row index.
                grid.OnPageMarkedToSign += (row, marked) => { if (marked) signed.Add(row); };

                // SIGN marking raises OnPageMarkedToSign once per row, here rows 0, 1 and 2.
                // CONTENTS marking sets ShowInTOC on every page.
                grid.MarkAll(FormsGrid.FormsGridMode.SIGN, true);
                grid.MarkAll(FormsGrid.FormsGridMode.CONTENTS, true);

                Assert.Equal(new[] { 0, 1, 2 }, signed);
                Assert.Equal(3, grid.NumberOfPagesMarkedToSign);
                Assert.All(pages, p => Assert.True(p.ShowInTOC));

                // Splitting row 1 acts on the whole form. Both pages of the two-page form get
                // FormSplit and drop their bracketed numbers, while the list form on row 2 stays
                // unsplit.
                grid.SplitForm(1, true);

                Assert.Equal(new[] { "Two Page Test Form", "Two Page Test Form", "List Test Form" }, Titles(grid));
                Assert.True(pages[0].FormSplit && pages[1].FormSplit);
                Assert.False(grid.IsSplit(2));
            }
        }
    }
}
