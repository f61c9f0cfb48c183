/*
 * Tests the Dashboard plug-in inside the desktop window. WriteOrders places an orders.xml in the
 * server fixture's data folder, with solicited dates set relative to today. Each test opens
 * frmMain with Dashboard as its only plug-in and may pick a filter in the list box. It pumps
 * messages until a ShowHtml control appears, then checks that control's plain text for the orders
 * that fall in the chosen period and their totals. The last test reaches the plug-in's settings
 * and a private link handler by reflection, then reads the logged order-page address.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Plugins.Appraiser;
using eldefen.XSitesDesktop.UI;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class DashboardTests
    {
        /// <summary>
        /// Order 3001 (fee 400, paid 100) is solicited nDaysAgoIn days ago, and 3002 (fee 300, paid
        /// 0) nDaysAgoOut days ago, both for demo; 3003 belongs to user other and should never
        /// appear for demo.
        /// </summary>
        private static void WriteOrders(XSitesServerFixture oServer, int nDaysAgoIn, int nDaysAgoOut)
        {
            // The invariant culture keeps the yyyy-MM-dd text the same whatever the machine's
            // locale.
            string strIn = DateTime.Today.AddDays(-nDaysAgoIn).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string strOut = DateTime.Today.AddDays(-nDaysAgoOut).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            File.WriteAllText(Path.Combine(oServer.DataDir, "orders.xml"), "<orders>"
                + "<order user=\"demo\" id=\"3001\" borrower=\"Kim Park\" address=\"5 Bay Rd\" solicited=\"" + strIn + "\" due=\"2030-01-01\" status=\"Open\" fee=\"400\" paid=\"100\" />"
                + "<order user=\"demo\" id=\"3002\" borrower=\"Lou Reed\" address=\"7 Hill Ct\" solicited=\"" + strOut + "\" due=\"2030-01-01\" status=\"Open\" fee=\"300\" paid=\"0\" />"
                + "<order user=\"other\" id=\"3003\" borrower=\"Max Roe\" address=\"9 Lake Dr\" solicited=\"" + strIn + "\" due=\"2030-01-01\" status=\"Open\" fee=\"200\" paid=\"0\" />"
                + "</orders>");
        }

        [Fact]
        public void Dashboard_InTheDesktop_ListsTheAppraisersOrdersOfTheLast30Days()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                // At 5 and 45 days ago, 3001 falls inside the default last 30 days and 3002
                // outside it.
                WriteOrders(oServer, 5, 45);
                using (frmMain oMain = XSDPluginDesktop.Open(oServer, typeof(Dashboard)))
                {
                    Assert.Equal(new[] { "Dashboard" }, oMain.Controls.OfType<XSDTabStrip>().Single().Tabs.Cast<DevComponents.DotNetBar.TabItem>().Select(t => t.Text).ToArray());
                    // The default filter's download starts once the list settles and replaces the labels.
                    Assert.True(XSitesServerFixture.PumpUntil(() => XSDPluginDesktop.Find<ShowHtml>(oMain).Any(), 15000));
                    string strPage = XSDPluginDesktop.Find<ShowHtml>(oMain).Single().PlainText;

                    Assert.Contains("Order 3001: Kim Park, 5 Bay Rd", strPage);
                    Assert.DoesNotContain("3002", strPage);
                    Assert.DoesNotContain("3003", strPage);
                    // Only 3001 counts: billed 400, due 400 − 100 = 300.
                    Assert.Contains("1 orders, total billed 400.00, total due 300.00", strPage);
                }
            }
        }

        [Fact]
        public void Dashboard_FilterChosenBeforeTheDownload_IsTheOneDownloaded()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                WriteOrders(oServer, 5, 45);
                using (frmMain oMain = XSDPluginDesktop.Open(oServer, typeof(Dashboard)))
                {
                    // A new choice within the wait restarts it, so only the last filter is fetched.
                    ListBox lstFilters = XSDPluginDesktop.Find<ListBox>(oMain).Single();
                    // The filter is chosen before the first download finishes, so the page must
                    // reflect 60 days, not the default 30.
                    lstFilters.SelectedItem = "Last 60 days";
                    Assert.True(XSitesServerFixture.PumpUntil(() => XSDPluginDesktop.Find<ShowHtml>(oMain).Any(), 15000));
                    string strPage = XSDPluginDesktop.Find<ShowHtml>(oMain).Single().PlainText;

                    Assert.Contains("Order 3001", strPage);
                    Assert.Contains("Order 3002: Lou Reed", strPage);
                    // 45 days falls within 60, so both orders count: billed 400 + 300 = 700, due
                    // 300 + 300 = 600.
                    Assert.Contains("2 orders, total billed 700.00, total due 600.00", strPage);
                }
            }
        }

        [Fact]
        public void YearToDate_LeavesOutOrdersAfterToday()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                // An order of January 1 (out of the default last 30 days from February on) and one of tomorrow.
                WriteOrders(oServer, (DateTime.Today - new DateTime(DateTime.Today.Year, 1, 1)).Days, -1);
                using (frmMain oMain = XSDPluginDesktop.Open(oServer, typeof(Dashboard)))
                {
                    XSDPluginDesktop.Find<ListBox>(oMain).Single().SelectedItem = "Year to Date (YTD)";
                    Assert.True(XSitesServerFixture.PumpUntil(() => XSDPluginDesktop.Find<ShowHtml>(oMain).Any(), 15000));
                    string strPage = XSDPluginDesktop.Find<ShowHtml>(oMain).Single().PlainText;

                    Assert.Contains("Order 3001", strPage);
                    // Tomorrow's order lies after today and is left out of the year-to-date list.
                    Assert.DoesNotContain("3002", strPage);
                }
            }
        }

        [Fact]
        public void OpenOrders_ReadsTheKeyFromTheCompanysPortal_AndTheDesktopStaysUp()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                WriteOrders(oServer, 5, 45);
                string strLog = Path.Combine(oServer.DataDir, "dashboard.log");
                // The log goes into the fixture's data folder so the test can read the address
                // that the link logs.
                eldefen.Common.Library.Logging.LogFilePath = strLog;
                // The plug-in's Settings class is reached by reflection to point PortalUrl at the
                // fixture; the asserted address shows the placeholder filled with the escaped
                // company name.
                System.Configuration.ApplicationSettingsBase oSettings = (System.Configuration.ApplicationSettingsBase)typeof(Dashboard).Assembly
                    .GetType("eldefen.XSitesDesktop.Plugins.Appraiser.Properties.Settings").GetProperty("Default").GetValue(null, null);
                oSettings["PortalUrl"] = oServer.Server.BaseUrl + "portal/{0}";
                using (frmMain oMain = XSDPluginDesktop.Open(oServer, typeof(Dashboard)))
                {
                    Dashboard oDashboard = XSDPluginDesktop.Find<Dashboard>(oMain).Single();
                    // The private click handler is invoked directly with a null sender and null
                    // arguments.
                    typeof(Dashboard).GetMethod("lnkOpenOrders_LinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(oDashboard, new object[] { null, null });
                    // Mono has no opener for a web page here, so the order page's address is logged.
                    Assert.True(oMain.Visible);
                    // The GUID must be 32 lowercase hexadecimal digits, and the literal dots and
                    // question marks are escaped for the regular expression.
                    Assert.Matches(@"Order page " + System.Text.RegularExpressions.Regex.Escape(oServer.Server.BaseUrl)
                        + @"portal/Demo%20Appraisals/apps/eldefenlogin/login\.aspx\?GUID=[0-9a-f]{32}&RURL=/BusinessMgt/BusinessMgt\.aspx\?Load=Orders", File.ReadAllText(strLog));
                }
            }
        }
    }
}
