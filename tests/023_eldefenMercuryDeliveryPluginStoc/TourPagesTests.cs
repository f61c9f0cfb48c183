/*
 * Checks the stock pages of the TOUR example plug-in XML. Each test loads that XML into a fresh
 * StockHost install, activates the page at an index, and reads its controls by name. Example finds
 * the shipped example folder by walking up from the test binaries. The invoice and delivered pages
 * read the forms path, source report and host state, so a test must set these before calling Page.
 * The failure test sends first, so the failure reason is already in state when the page is read.
 */
extern alias stockpages;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Model;
using Xunit;
using Stock = stockpages::eldefen.Mercury.DeliveryPlugin.StockPages;

namespace eldefen.Tests
{
    // The stock pages of 023's Example/TOUR plug-in XML (Enter order, Guidelines checklist, Invoice, E-mail, Delivered,
    // Delivery failed) made and given their properties by 037's controller.
    [Collection("Mercury.Library")]
    public class TourPagesTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "tour023_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One host per test; Page installs into m_dir on every call, so each test calls it only
        /// once.
        /// </summary>
        readonly StockHost m_host = new StockHost();

        static string Example(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up until a folder holds the Example directory beside the shipped plug-in.
            while (!Directory.Exists(Path.Combine(dir, "023_eldefenMercuryDeliveryPluginStoc", "Example")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "023_eldefenMercuryDeliveryPluginStoc", "Example", name);
        }

        DeliveryPluginPageBase Page(int index)
        {
            // Loads the TOUR plug-in XML in place of the shipped one; the tests use index 1 for
            // Enter order through index 6 for Delivery failed.
            DeliveryPluginPageBase page = m_host.Load(m_dir, Guid.NewGuid().ToString(), Example("TOUR/eldefen.Mercury.DeliveryPlugin.StockPages.xml"))[index];
            // Both the page and its view are activated, so fields are filled from state and page
            // properties before the test reads them.
            page.Activate();
            page.View.Activate();
            return page;
        }

        static T Field<T>(DeliveryPluginPageBase page, string name) where T : Control
        {
            return (T)page.View.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void EnterOrder_ShowsItsLabel_TakesDigitsOnly_AndKeepsTheNumberAsTheDeliverysOrder()
        {
            var page = Page(1);
            Assert.Equal("Lender order number", Field<Label>(page, "lblOrder").Text);
            // Empty input is refused.
            Assert.False(page.View.LeavePage(NavigationDirection.Next));
            Field<TextBox>(page, "txtOrder").Text = "47A1";
            Assert.False(page.View.LeavePage(NavigationDirection.Next));
            // Spaces around the number are trimmed before the digit check, and the trimmed '4711'
            // is what gets stored.
            Field<TextBox>(page, "txtOrder").Text = " 4711 ";
            Assert.True(page.View.LeavePage(NavigationDirection.Next));
            Assert.Equal("4711", m_host.State[DeliveryPluginStateKeys.OrderNumber]);
        }

        [Fact]
        public void GuidelinesChecklist_ShowsTheGuidelines_AndTheViewPdfButton()
        {
            var page = Page(2);
            Assert.Contains("2. Photos of the subject's front", Field<TextBox>(page, "txtGuidelines").Text);
            Assert.Equal("Lender guidelines", page.View.PageTitle);
            Assert.True(Field<Button>(page, "btnViewPdf").Visible);
        }

        [Fact]
        public void Invoice_ShowsTheInvoiceFormOfTheFormsFolder_WithItsDescription()
        {
            // Set before the page loads, so the invoice form comes from the example Forms folder.
            stockpages::eldefen.Mercury.Library.Mercury30.AppPaths.FormsPath = Example("Forms");
            Directory.CreateDirectory(m_dir);
            m_host.Paths[HostPath.SourceZap] = Path.Combine(m_dir, "sale.zip");
            // The source report is a zip holding the example sale's Report.xml at its root.
            using (ZipArchive zip = ZipFile.Open(m_host.Paths[HostPath.SourceZap], ZipArchiveMode.Create))
                zip.CreateEntryFromFile(Example("Sale/Report.xml"), "Report.xml");
            var page = Page(3);
            Assert.Equal("INVOICE", ((Stock.Views.InvoicePageView)page.View).InvoiceForm.Name);
            // The invoice renders as a single page.
            Assert.Equal(1, Field<ReportLibrary.Engines.Rendering.ReportEngineControl>(page, "reportControl").PageCount);
            Assert.StartsWith("Appraisal fee for the lender's order", Field<Label>(page, "lblInvoiceDesc").Text);
        }

        [Fact]
        public void Delivered_SaysWhereTheReportWentAndToWhom()
        {
            m_host.State[DeliveryPluginStateKeys.SmtpDeliveryData] = new SmtpDeliveryData { DestinationEmailAddress = "orders@lender.test" };
            // Both the SMTP data and the DELIVERED flag must be in state before the page is made.
            m_host.State[DeliveryReturnFlags.DELIVERED] = DeliveryReturnFlags.DELIVERED;
            // The text combines the destination plug-in's Name from AvailablePlugins.xml with the
            // address from the SMTP data.
            Assert.Equal("The report was delivered through E-mail (SMTP) to orders@lender.test.", Field<Label>(Page(5), "lblResult").Text);
        }

        [Fact]
        public void DeliveryFailed_GivesTheFailuresReason()
        {
            using (var controller = m_host.Load(m_dir, Guid.NewGuid().ToString(), Example("TOUR/eldefen.Mercury.DeliveryPlugin.StockPages.xml")))
            {
                // Sends with no SMTP data or working XAP set up, so the delivery fails and its
                // reason is left under FAILED_DELIVERY.
                controller.DestinationPluginController.PerformSend();
                var page = controller[6];
                page.View.Activate();
                Assert.Equal("The report was not delivered through E-mail (SMTP): " + m_host.State[DeliveryReturnFlags.FAILED_DELIVERY], Field<Label>(page, "lblResult").Text);
                Assert.Contains("Exception occurred while attempting the delivery", Field<Label>(page, "lblResult").Text);
                // In a page 560 wide, as 021's window shows it, the reason wraps within the page and shows whole.
                Label result = Field<Label>(page, "lblResult");
                // Six repeats make the text long enough to need several lines.
                result.Text += " " + string.Join(" ", Enumerable.Repeat("The mail server refused the connection.", 6));
                page.View.Dock = DockStyle.Fill;
                // A 560-wide panel as parent sizes the docked view to that width.
                new Panel { Size = new System.Drawing.Size(560, 400) }.Controls.Add(page.View);
                // Measures the wrapped height within the label's inner width; the label must fit
                // inside the page and be tall enough to show all of it.
                System.Drawing.Size text = TextRenderer.MeasureText(result.Text, result.Font, new System.Drawing.Size(result.Width - result.Padding.Horizontal, 0), TextFormatFlags.WordBreak);
                Assert.True(result.Right <= 560 && text.Height <= result.Height - result.Padding.Vertical, result.Bounds + " " + text);
            }
        }
    }
}
