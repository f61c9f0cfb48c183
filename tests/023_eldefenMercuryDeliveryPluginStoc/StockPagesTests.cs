/*
 * Runs the stock plug-in's find-order, e-mail and errors-and-omissions pages on a StockHost, using
 * reports built in a per-test temp folder and orders served by MercuryStandIn. Find order is
 * checked two ways. With a product item id handed in through state, it selects that order and
 * raises PageChanged by itself. Without one, or with one the report's file number does not list,
 * it fills the grid and waits for the user to pick a row. The E&O test sets shared settings and
 * the forms path before loading, runs review on a report with an empty Price and then one with a
 * price, and changes the page's override text to reach the override page.
 */
extern alias stockpages;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eldefen.Common.Library;
using Mercury.DeliveryPlugin.Common;
using Mercury.Library;
using Mercury.Orders;
using Xunit;
using Stock = stockpages::eldefen.Mercury.DeliveryPlugin.StockPages;

namespace eldefen.Tests
{
    // The stock plug-in's find order and E&O pages, on reports made here and the Mercury stand-in's orders.
    [Collection("Mercury.Library")]
    public class StockPagesTests : IDisposable
    {
        /// <summary>
        /// The test assembly's folder, where reviewer.xml and the Data forms folder are looked for.
        /// </summary>
        static readonly string TestDir = Path.GetDirectoryName(new Uri(typeof(StockPagesTests).Assembly.CodeBase).LocalPath);
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "stock023_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Each report gets its own subfolder, so two reports in one test don't overwrite each
        /// other; fields are inserted into a TwoPageForm report.
        /// </summary>
        string Report(string name, string fields)
        {
            string dir = Path.Combine(m_dir, name);
            Directory.CreateDirectory(dir);
            return AlaReportTests.MakeReport(dir, "TwoPageForm", fields);
        }

        [Fact]
        public void FindOrder_FindsTheOrderOfTheReportsFileNumberOnMercury_AndMovesOn()
        {
            // Disposed at the end of the block, after both controllers are done with it.
            using (new MercuryStandIn())
            {
                // Orders are fetched as this user; the assertions below expect file number TRK6001
                // to yield two orders, 6001 and 6002.
                var host = new StockHost { Orders = new MercOrders(new MercUser { UserName = "reviewer2", Password = "Review#2" }) };
                host.Paths[HostPath.SourceZap] = Report("find", "<FIELD NAME=\"FILENUMBER\">TRK6001</FIELD>");
                // The product item id comes from the host, so the page can select that order
                // without asking the user.
                host.State[DeliveryPluginStateKeys.ProductItemId] = "6002";
                using (var controller = host.Load(m_dir, Guid.NewGuid().ToString()))
                {
                    var page = (Stock.FindOrderPage)controller[1];
                    PageChangeEventArgs step = null;
                    // Keeps the last page-change event, so the test can see that the page moved on
                    // by itself.
                    page.PageChanged += (s, e) => step = e;
                    // Initialize alone does the lookup and raises the step; Activate is never
                    // called on this page.
                    page.Initialize();

                    Assert.Equal(PageStep.NextStep, step.Step);
                    Assert.Equal(6002, host.Selected.ProductItemID);
                    Assert.Equal("1007 Rent Schedule", host.Selected.ProductDesc);
                    // Both orders of the file number are still listed in the grid.
                    Assert.Equal(2, ((DataGridView)page.View.Controls.Find("eoGrid", true).Single()).Rows.Count);
                    // the SMTP page made after it takes the order found
                    Assert.Contains("77 Main St, Peoria, IL", new Stock.SmtpDeliveryPage(host.Proxy).Subject);
                }

                // handed no product item, the page lists the orders and the user chooses one
                var chooser = new StockHost { Orders = host.Orders };
                // Same report, so the same two orders are found, but no ProductItemId is in this
                // host's state.
                chooser.Paths[HostPath.SourceZap] = host.Paths[HostPath.SourceZap];
                // A separate install folder, because Install copies files that already exist in
                // m_dir, and File.Copy without overwrite would throw.
                using (var controller = chooser.Load(Path.Combine(m_dir, "chooser"), Guid.NewGuid().ToString()))
                {
                    var page = (Stock.FindOrderPage)controller[1];
                    page.Initialize();
                    page.Activate();
                    var grid = (DataGridView)page.View.Controls.Find("eoGrid", true).Single();
                    // No row is preselected, so the page needs the user's choice.
                    Assert.Equal(0, grid.SelectedRows.Count);
                    grid.Rows[0].Selected = true;
                    Assert.True(page.LeavePage(NavigationDirection.Next));
                    // Row 0 maps to order 6001.
                    Assert.Equal(6001, chooser.Selected.ProductItemID);
                }
            }
        }

        [Fact]
        public void FindOrder_WithAHandedInOrderNotAmongTheFileNumbersOrders_ListsThemAndWaitsForTheUsersChoice()
        {
            using (new MercuryStandIn())
            {
                var host = new StockHost { Orders = new MercOrders(new MercUser { UserName = "reviewer2", Password = "Review#2" }) };
                host.Paths[HostPath.SourceZap] = Report("unknown", "<FIELD NAME=\"FILENUMBER\">TRK6001</FIELD>");
                // 6099 is not among the two orders the file number yields.
                host.State[DeliveryPluginStateKeys.ProductItemId] = "6099";
                using (var controller = host.Load(m_dir, Guid.NewGuid().ToString()))
                {
                    var page = (Stock.FindOrderPage)controller[1];
                    // Any automatic move fails the test.
                    page.PageChanged += (s, e) => Assert.Fail("the page moved on by itself");
                    page.Initialize();
                    Assert.Null(host.Selected);
                    Assert.Contains("Order 6099 is not among the orders", page.View.Controls.Find("ucLog", true).Single().Text);
                    var grid = (DataGridView)page.View.Controls.Find("eoGrid", true).Single();
                    // Row 1 maps to order 6002.
                    grid.Rows[1].Selected = true;
                    Assert.True(page.LeavePage(NavigationDirection.Next));
                    Assert.Equal(6002, host.Selected.ProductItemID);
                }
            }
        }

        [Fact]
        public void Email_SaysWhichAddressIsRefused()
        {
            // No orders or report are needed, because the page checks the addresses when it is
            // left.
            using (var controller = new StockHost().Load(m_dir, Guid.NewGuid().ToString()))
            {
                var page = (Stock.SmtpDeliveryPage)controller[3];
                page.Activate();
                Control Field(string name) => page.View.Controls.Find(name, true).Single();
                Field("txtYourEmailAddress").Text = "appraiser@office.test";
                // The refusal message names the field and quotes the rejected text.
                Field("txtDestinationEmailAddress").Text = "client at lender";
                Assert.False(page.LeavePage(NavigationDirection.Next));
                Assert.Equal("Send to 'client at lender' is not an e-mail address.", Field("lblRefused").Text);
                // With both addresses now invalid, the message names the sender's address, so that
                // one is checked first.
                Field("txtYourEmailAddress").Text = "appraiser";
                Assert.False(page.LeavePage(NavigationDirection.Next));
                Assert.Equal("Your e-mail address 'appraiser' is not an e-mail address.", Field("lblRefused").Text);
            }
        }

        [Fact]
        public void ErrorsAndOmissions_StopsOnAPlantedReviewError_PassesACleanReport_AndAnOverrideLetsItGoOn()
        {
            // These settings and FormsPath are shared static state that the review reads, so they
            // are set before the plug-in loads.
            SettingsManager settings = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL);
            settings.UserSettings.ScriptLanguage = "CSharp";
            settings.UserSettings.ReviewRuleFile = Path.Combine(TestDir, "reviewer.xml");
            stockpages::eldefen.Mercury.Library.Mercury30.AppPaths.FormsPath = Path.Combine(TestDir, "Data");
            var host = new StockHost();
            // An empty Price field is the planted error that reviewer.xml is expected to flag
            // once.
            host.Paths[HostPath.SourceZap] = Report("planted", "<FIELD NAME=\"Price\"></FIELD>");
            using (var controller = host.Load(m_dir, Guid.NewGuid().ToString()))
            {
                var page = (Stock.ErrorsAndOmissionsPage)controller[2];
                page.Activate();
                // When review produced no results, the log text becomes the failure message.
                Assert.True(page.ReviewResults != null, page.View.Controls.Find("ucLog", true).Single().Text);
                Assert.Equal(1, page.ReviewResults.ErrorCount);
                Assert.False(page.LeavePage(NavigationDirection.Next));
                // While OverrideNotAllowedText is set, errors block leaving and the log carries
                // that text.
                Assert.Contains("e-mail delivery takes no override", page.View.Controls.Find("ucLog", true).Single().Text);

                // where the destination takes an override, the override page follows and needs it requested
                string notAllowed = page.OverrideNotAllowedText;
                // Once cleared, the errors no longer block, and the page lets the wizard go on.
                page.OverrideNotAllowedText = null;
                Assert.True(page.LeavePage(NavigationDirection.Next));
                var overridePage = new Stock.ErrorsAndOmissionsOverridePage(host.Proxy);
                // Compose is non-public on DeliveryPluginPageBase, so it is called through
                // reflection to build the page's view before Activate.
                typeof(DeliveryPluginPageBase).GetMethod("Compose", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(overridePage, null);
                // It can activate while the last review has left errors; after the clean report
                // below it cannot.
                Assert.True(overridePage.CanActivate);
                overridePage.Activate();
                Assert.Equal("You have requested an override on 1 error(s).", overridePage.View.Controls.Find("lblHelpText", true).Single().Text);
                // Leaving needs the request box ticked.
                Assert.False(overridePage.LeavePage(NavigationDirection.Next));
                ((CheckBox)overridePage.View.Controls.Find("chkRequestOverride", true).Single()).Checked = true;
                Assert.True(overridePage.LeavePage(NavigationDirection.Next));

                // Put back so that the clean report is judged under the original setting.
                page.OverrideNotAllowedText = notAllowed;
                // Replaces the source path, and the next Activate reruns review on the new report.
                host.Paths[HostPath.SourceZap] = Report("clean", "<FIELD NAME=\"Price\">250000</FIELD>");
                page.Activate();
                Assert.Equal(0, page.ReviewResults.ErrorCount);
                Assert.True(page.LeavePage(NavigationDirection.Next));
                // A fresh override page sees no errors and refuses to activate.
                Assert.False(new Stock.ErrorsAndOmissionsOverridePage(host.Proxy).CanActivate);
            }
        }
    }
}
