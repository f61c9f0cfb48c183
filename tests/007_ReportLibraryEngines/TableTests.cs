using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Rendering.Layout;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using Xunit;

namespace eldefen.Tests
{
    public class TableTests
    {
        static readonly string FormFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(TableTests).Assembly.CodeBase).LocalPath), "Data", "TableForm.xml");

        static ReportEngine LoadedEngine()
        {
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(FormFile, "TableForm", "Table Test Form", "1"));
            return engine;
        }

        // Job: a form with a <Table> loads; its fields sit in the cells the table's rows and columns make.
        [Fact]
        public void TableFieldsSitInTheirCells()
        {
            ReportEngine engine = LoadedEngine();
            BaseFieldCommand item = engine.GetFields(new[] { "Item" }, true)[0];
            BaseFieldCommand qty = engine.GetFields(new[] { "Qty" }, true)[0];

            Assert.IsType<TableCommand>(item.ParentCommand);
            Assert.Equal(72, item.X);
            Assert.Equal(92, item.Y);
            Assert.Equal(216, qty.X);
            Assert.Equal(92, qty.Y);
            Assert.Equal(72, qty.Width);

            // The table's fields are fields of its page, with the page's own.
            PageCommand page = engine.DisplayPages.Single();
            Assert.Equal(new[] { "Item", "Note", "Qty", "Title" }, page.GetFields().Cast<BaseFieldCommand>().Select(f => f.FieldName).OrderBy(n => n).ToArray());
        }

        // Comments and lines take the cell's corner (plus their own x as an offset) and its extent.
        [Fact]
        public void CommentsAndLinesTakeTheirCellsCornerAndExtent()
        {
            ReportEngine engine = LoadedEngine();
            TableCommand table = engine.DisplayPages.Single().FindCommands<TableCommand>().First();
            CommentCommand[] comments = table.SubCommands.OfType<CommentCommand>().ToArray();
            QuickLineCommand line = table.SubCommands.OfType<QuickLineCommand>().Single();

            Assert.Equal(2, table.TotalRows);
            Assert.Equal(2, table.TotalColumns);
            Assert.Equal(new[] { 72.0, 72.0, 144.0, 20.0 }, new[] { comments[0].X, comments[0].Y, comments[0].Width, comments[0].Height });
            Assert.Equal(new[] { 220.0, 72.0, 72.0, 20.0 }, new[] { comments[1].X, comments[1].Y, comments[1].Width, comments[1].Height });
            Assert.Equal(new[] { 72.0, 92.0, 216.0, 30.0 }, new[] { line.X, line.Y, line.Width, line.Height });
        }

        // A table in a cell is moved to the cell's corner and places its own cells from there.
        [Fact]
        public void TableInACellPlacesItsCellsFromThatCell()
        {
            ReportEngine engine = LoadedEngine();
            BaseFieldCommand note = engine.GetFields(new[] { "Note" }, true)[0];
            TableCommand inner = (TableCommand)note.ParentCommand;

            Assert.IsType<TableCommand>(inner.ParentCommand);
            Assert.Equal(new[] { 216.0, 72.0 }, new[] { inner.X, inner.Y });
            Assert.Equal(new[] { 252.0, 82.0 }, new[] { note.X, note.Y });
        }

        // A cell without a row or column is left where its form file puts it.
        [Fact]
        public void FieldOutsideTheTableKeepsItsPlace()
        {
            ReportEngine engine = LoadedEngine();
            BaseFieldCommand title = engine.GetFields(new[] { "Title" }, true)[0];
            Assert.Equal(72, title.X);
            Assert.Equal(36, title.Y);
        }

        // The page's render device runs the page's commands one by one: the table lays its cells out again.
        [Fact]
        public void PageRenderDeviceRunsThePagesCommands()
        {
            ReportEngine engine = LoadedEngine();
            BaseFieldCommand item = engine.GetFields(new[] { "Item" }, true)[0];
            CommentCommand comment = engine.DisplayPages[0].FindCommands<CommentCommand>()[1];
            item.X = 0;
            item.Y = 0;

            PageRenderDevice device = new PageRenderDevice(engine.DisplayPages[0]);
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(bitmap))
                Assert.Equal((int)ReportEngine.ResultCodes.Success, device.RenderPage(graphics, false));

            Assert.Equal(new[] { 72.0, 92.0 }, new[] { item.X, item.Y });
            Assert.Equal(220.0, comment.X);
            BaseFieldCommand note = engine.GetFields(new[] { "Note" }, true)[0];
            Assert.Equal(new[] { 252.0, 82.0 }, new[] { note.X, note.Y });
        }

        // Layout context: inches to pixels at the context's scaled DPI, sizes rounded up.
        [Fact]
        public void LayoutContextConvertsInchesToScaledPixels()
        {
            LayoutContext context = new LayoutContext(new DpiMetrics(96, 96), 1.5);

            Assert.Equal(144, context.DpiScaled.X);
            Assert.Equal(new RectangleF(144, 72, 146, 72), context.RectangleInchToPixel(1, 0.5, 1.01, 0.5));
            Assert.Equal(new Size(144, 15), context.SizeInchToPixelRounded(1, 0.1));
            Assert.Equal(145, context.InchToPixelRounded(Orientation.Horizontal, 1.0, 1.5));
            Assert.Equal(2, context.LineThicknessToPixel(1));
            Assert.Equal(1.0, context.PixelToInchUnscaled(Orientation.Vertical, 96));
        }

        // Font cache: one font per key, made again after the key is removed.
        [Fact]
        public void FontCacheKeepsOneFontPerKey()
        {
            FontCache cache = new FontCache(Logging.eLogProducts.TotalAphx);
            FontCacheKey key = new FontCacheKey(FontFamily.GenericSansSerif.Name, 10f, FontStyle.Bold);
            Font first = null, second = null, third = null;

            cache.UseFont(key, f => first = f);
            cache.UseFont(new FontCacheKey(FontFamily.GenericSansSerif.Name, 10f, FontStyle.Bold), f => second = f);
            cache.RemoveFont(key);
            cache.UseFont(key, f => third = f);

            Assert.Same(first, second);
            Assert.NotSame(first, third);
            Assert.Equal(10f, first.SizeInPoints);
            Assert.True(first.Bold);
        }

        // The manual scroll panel scrolls down by a wheel delta.
        [Fact]
        public void ManualScrollPanelScrollsByAWheelDelta()
        {
            using (Form form = new Form { ClientSize = new System.Drawing.Size(200, 200) })
            {
                ManualScrollPanel panel = new ManualScrollPanel { Dock = DockStyle.Fill, AutoScroll = true };
                panel.Controls.Add(new Panel { Bounds = new Rectangle(0, 0, 100, 2000) });
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();

                panel.ScrollToY(-120);
                Application.DoEvents();

                Assert.True(panel.VerticalScroll.Value > 0);
            }
        }
    }
}
