/*
 * Tests the side-by-side comparables control: its column headers, per-comp prices and addresses,
 * moving comps by drop, sort call or header button, row focus, the adjuster's clear button and
 * custom page titles. The constructor shows a form hosting a SideBySideCompsControl and builds its
 * form from three grid XML files into a temporary folder. Dispose closes the form and deletes that
 * folder. Pages are found by caption: a leading column number, the "1A" passed to the builder, and
 * the grid page number, so GridPage(n) returns one grid page's columns in their current order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Rendering.UserComponents;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own form, control and
    /// temporary folder, and Dispose runs after each one.
    /// </summary>
    public class SxsControlTests : IDisposable
    {
        static readonly string DataDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(SxsControlTests).Assembly.CodeBase).LocalPath), "Data", "Sxs");

        /// <summary>
        /// The "N" format gives the GUID as 32 hex digits without hyphens, so parallel or repeated
        /// runs never share a folder.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t007sxs_" + Guid.NewGuid().ToString("N"));
        readonly Form m_form = new Form { Width = 1000, Height = 700 };
        readonly SideBySideCompsControl m_control = new SideBySideCompsControl { Dock = DockStyle.Fill };

        /// <summary>
        /// The form is shown before the build so the control has a handle when the form is built.
        /// DoEvents then processes pending messages so layout has run before any test reads
        /// positions.
        /// </summary>
        public SxsControlTests()
        {
            Directory.CreateDirectory(m_dir);
            m_form.Controls.Add(m_control);
            m_form.Show();
            // the form of the three grid files, built for the control
            var builder = new SideBySideFormBuilder(Path.Combine(DataDir, "major.xml"), Path.Combine(DataDir, "subject.xml"),
                Path.Combine(DataDir, "comp.xml"), Path.Combine(m_dir, "sxs.xml"), "1A", 3, PropertyType.Comparable,
                SideBySideFormBuilder.QuickListArrowSide.Right, null, m_control);
            Assert.True(builder.BuildSxSForm());
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_form.Dispose();
            // Passing true deletes the folder with the built sxs.xml and anything else written
            // into it.
            Directory.Delete(m_dir, true);
        }

        List<PageCommand> GridPage(int number)
        {
            // FindAllPages keeps the form's page order, so after a move or sort the list reflects
            // the new column order. "-1A-P2" does not match a caption ending in P12, because
            // EndsWith compares the whole tail.
            return m_control.FormCommand.FindAllPages(p => p.PageCaption.EndsWith("-1A-P" + number));
        }

        [Fact]
        public void ControlBuildsTheSubjectAndCompHeadersOfTheGridPages()
        {
            // three grid pages, each a subject column and three comparables; the last one an adjustments column too
            Assert.Equal(13, m_control.FormCommand.PageCount);
            Assert.Equal(13, m_control.Headers.Count);
            Assert.Equal(3, m_control.Headers.Values.OfType<SubjectHeader>().Count());
            Assert.Equal(9, m_control.Headers.Values.OfType<CompHeader>().Count());
            Assert.Single(m_control.Headers.Values.OfType<AdjusterHeader>());

            List<PageCommand> prices = GridPage(4);
            Assert.Equal(new[] { "1-1A-P4", "2-1A-P4", "3-1A-P4", "4-1A-P4", "5-1A-P4" }, prices.Select(p => p.PageCaption).ToArray());
            Assert.Equal("Adjust", prices[4].PageTable);
            // The leading number in a caption matches the header's CompNumber at build time: 1 is
            // the subject with prefix S, and 2 to 4 are comps with prefix R.
            SubjectHeader subject = (SubjectHeader)m_control.Headers[prices[0]];
            Assert.Equal(1, subject.CompNumber);
            Assert.Equal("S", subject.MarketAreaPrefix);
            CompHeader[] comps = prices.Skip(1).Take(3).Select(p => (CompHeader)m_control.Headers[p]).ToArray();
            Assert.Equal(new[] { 2, 3, 4 }, comps.Select(c => c.CompNumber).ToArray());
            Assert.All(comps, c => Assert.Equal("R", c.MarketAreaPrefix));
            // the comp pages hold the fields of their own column
            Assert.Equal(new[] { "Comp3Price", "Comp3Address" },
                prices[2].GetFields().Cast<BaseFieldCommand>().Select(f => f.FieldName).ToArray());

            // the headers are drawn over the engine control, comps right of the subject
            Assert.Equal(13, m_control.ReportEngineControl.UserComponents.Count);
            // Comp headers start at SubjectWidth and step by CompWidth, so comp n's left edge is
            // SubjectWidth + (n - 2) * CompWidth.
            Assert.Equal(m_control.SubjectWidth, comps[0].Left);
            Assert.Equal(m_control.CompWidth, comps[1].Left - comps[0].Left);
            Assert.Equal(m_control.CompWidth, comps[2].Width);
            // Only checks that drawing the whole control into a bitmap does not throw; the image
            // is not inspected.
            using (Bitmap bitmap = new Bitmap(m_control.Width, m_control.Height))
                m_control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
        }

        [Fact]
        public void CompPricesAndAddressesGoToTheirCompPage()
        {
            m_control.SetPrice(3, "250000");
            m_control.SetAddress(3, "12 Elm Street");
            // After the label is set to an empty string, the detail component below still reads
            // "Price:".
            m_control.SetPriceLabel(3, "");

            Assert.Equal("250000", m_control.GetPrice(3));
            // A comp whose price was never set reads back as an empty string.
            Assert.Equal("", m_control.GetPrice(2));
            var detail = (DetailWithValueControl)m_control.FormCommand["3-1A-P4"].UserComponent;
            Assert.Equal("12 Elm Street", detail.GetValue("Address"));
            Assert.Equal("Price:", detail.LabelText);
            // comp 1 is the subject: it has no market area
            Assert.Equal("", m_control.GetMarketArea(1));
        }

        [Fact]
        public void DroppingACompMovesItAndRebuildsTheHeaders()
        {
            var moves = new List<SideBySideCompsControl.MoveCompEventArgs>();
            m_control.MoveProperty += (s, e) => moves.Add(e);
            // pages in comp order: the subject's three, then comp 2's, comp 3's, comp 4's
            PageCommand comp3 = m_control.FormCommand[6];
            Assert.Equal("3-1A-P2", comp3.PageCaption);

            // the seventh page (comp 3's first) dropped on the fourth place
            Assert.True(m_control.ReportEngineControl.DropPage(7, 3));

            // DropPage takes the page's one-based place (7) and a target of 3, and afterwards the
            // page sits at zero-based index 3. MoveProperty reports those same two numbers.
            Assert.Same(comp3, m_control.FormCommand[3]);
            Assert.Equal(7, moves.Single().From);
            Assert.Equal(3, moves.Single().To);
            Assert.True(moves.Single().UpdateExpandedState);
            Assert.IsType<CompHeader>(m_control.Headers[comp3]);
            // a page dropped on its own place is left to the engine
            Assert.False(m_control.ReportEngineControl.DropPage(2, 2));
        }

        [Fact]
        public void SortingACompSwapsItWithItsNeighbourAndRenumbersTheHeaders()
        {
            // The caption keeps its leading "3-" after moves, so it still finds the same page even
            // when its CompNumber changes.
            PageCommand comp3Price = m_control.FormCommand["3-1A-P4"];
            UserComponent oldHeader = m_control.Headers[comp3Price];

            // what the comp header's move-left button does for comp 3
            PGComp4.sortCondo(m_control.ReportEngineControl.ShadowForm, 3, false, PropertyType.Comparable);

            List<PageCommand> locations = GridPage(2);
            Assert.Equal(new[] { "1-1A-P2", "3-1A-P2", "2-1A-P2", "4-1A-P2" }, locations.Select(p => p.PageCaption).ToArray());
            // After the swap the caption order is 1, 3, 2, 4, while SeqIndex is renumbered to 1 to
            // 4 in the new order.
            Assert.Equal(new[] { 1, 2, 3, 4 }, locations.Select(p => p.SeqIndex).ToArray());
            // the control heard the move and built the headers again: comp 3's column is now the second
            Assert.NotSame(oldHeader, m_control.Headers[comp3Price]);
            Assert.Equal(2, ((CompHeader)m_control.Headers[comp3Price]).CompNumber);
            // the first comp cannot move further left
            PGComp4.sortCondo(m_control.ReportEngineControl.ShadowForm, 2, false, PropertyType.Comparable);
            // Position 2 is the first comp slot, so moving it left leaves the order unchanged.
            Assert.Equal(new[] { "1-1A-P2", "3-1A-P2", "2-1A-P2", "4-1A-P2" }, GridPage(2).Select(p => p.PageCaption).ToArray());
        }

        [Fact]
        public void FocusingADataRowShowsItsFirstPageAndField()
        {
            Assert.Equal(13, m_control.ReportEngineControl.PageCount);

            m_control.ReportEngineControl.FocusRowId = "SubComp3";

            // Comp 3's first page, 3-1A-P2, is the seventh of the 13 pages, and focus lands on its
            // Comp3Location field.
            Assert.Equal("3-1A-P2", m_control.ReportEngineControl.CurrentPage.PageCaption);
            Assert.Equal("Comp3Location", m_control.ReportEngineControl.CurrentField.FieldName);
            Assert.Equal(7, m_control.CurrentComp);
        }

        [Fact]
        public void ClickingACompsMoveLeftButtonMovesTheComp()
        {
            PageCommand comp3Price = m_control.FormCommand["3-1A-P4"];
            Rectangle button = ((CompHeader)m_control.Headers[comp3Price]).MoveLeftButton.GetScreenPositionRounded();

            // a click on the engine control where the button is drawn
            var click = new MouseEventArgs(MouseButtons.Left, 1, button.X + button.Width / 2, button.Y + button.Height / 2, 0);
            // OnMouseClick is protected on Control. Invoking it through reflection still
            // dispatches to the engine control's override, as a real click would.
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(m_control.ReportEngineControl, new object[] { click });

            Assert.Equal(new[] { "1-1A-P4", "3-1A-P4", "2-1A-P4", "4-1A-P4", "5-1A-P4" }, GridPage(4).Select(p => p.PageCaption).ToArray());
            Assert.Equal(2, ((CompHeader)m_control.Headers[comp3Price]).CompNumber);
        }

        [Fact]
        public void TheAdjusterKeepsTheSuggestedPriceAndItsClearButtonEmptiesTheFields()
        {
            m_control.SetSuggestedPrice("245000");
            Assert.Equal("245000", m_control.GetSuggestedPrice());
            // the form has no adjustment suffix, so there is no auto adjuster to switch on
            m_control.HasAutoAdjuster = true;
            // Setting HasAutoAdjuster to true is ignored, and the property reads false.
            Assert.False(m_control.HasAutoAdjuster);

            ReportEngine engine = m_control.ReportEngineControl.ReportEngine;
            engine.SetFieldText("Comp3Price", "250000");
            engine.SetFieldText("Adjustment", "-5000");
            Assert.Equal("250000", engine.GetFieldText("Comp3Price"));
            bool changed = false;
            // The handler is added after the fields are set, so changed becomes true only if the
            // clear click raises ReportChanged.
            m_control.ReportEngineControl.ReportChanged += (s, e) => changed = true;
            AdjusterHeader adjuster = m_control.Headers.Values.OfType<AdjusterHeader>().Single();
            // Single fails the test unless exactly one child component is named
            // clearAdjustmentsButton.
            ImageUserComponent clear = (ImageUserComponent)adjuster.Controls.Cast<UserComponent>().Single(c => c.Name == "clearAdjustmentsButton");
            Rectangle button = clear.GetScreenPositionRounded();

            var click = new MouseEventArgs(MouseButtons.Left, 1, button.X + button.Width / 2, button.Y + button.Height / 2, 0);
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(m_control.ReportEngineControl, new object[] { click });

            Assert.Equal("", engine.GetFieldText("Comp3Price"));
            Assert.Equal("", engine.GetFieldText("Adjustment"));
            Assert.True(changed);
            // No application status entries remain after the clear.
            Assert.Empty(m_control.ReportEngineControl.ApplicationStatus.Statuses);
        }

        [Fact]
        public void PageTitlesFollowTheCallExpensePages()
        {
            m_control.FormCommand[0].PageCaption = "CEBackPage_B2";
            m_control.FormCommand[1].PageCaption = "CEBackPage_L";

            // A CEBackPage caption gives a title starting with "$$": the _B2 suffix gives
            // "Building 2" and _L gives "Land".
            Assert.Equal("$$Comment for Building 2", m_control.ReportEngineControl.GetCustomPageTitle(0, 2));
            Assert.Equal("$$Comment for Land", m_control.ReportEngineControl.GetCustomPageTitle(1, 2));
            // without a comp base the comp pages get no comp title
            Assert.Null(m_control.ReportEngineControl.GetCustomPageTitle(3, 0));
        }
    }
}
