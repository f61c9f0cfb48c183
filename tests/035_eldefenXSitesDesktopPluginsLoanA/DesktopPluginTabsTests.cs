using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.XSitesDesktop.Plugins.Appraiser;
using eldefen.XSitesDesktop.Plugins.LoanApps;
using eldefen.XSitesDesktop.UI;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class DesktopPluginTabsTests
    {
        [Fact]
        public void Desktop_WithItsShippedPluginList_LoadsDashboardAndLoanAppsAsTabs()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                // The plug-in list that ships with the program (copied to its output).
                string strList = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, frmMain.PLUGIN_XML_FILE));
                using (frmMain oMain = XSDPluginDesktop.Open(oServer, strList, typeof(Dashboard), typeof(LoanApps)))
                {
                    XSDTabStrip oTabs = oMain.Controls.OfType<XSDTabStrip>().Single();
                    // The list may name other plug-ins too (each gets its tab); the Dashboard's comes first.
                    string[] arrTabs = oTabs.Tabs.Cast<TabItem>().Select(t => t.Text).ToArray();
                    Assert.Equal("Dashboard", arrTabs[0]);
                    Assert.Contains("Loan Apps", arrTabs);
                    Assert.Single(XSDPluginDesktop.Find<Dashboard>(oMain));

                    oTabs.SelectedTab = oTabs.Tabs.Cast<TabItem>().Single(t => t.Text == "Loan Apps");
                    Application.DoEvents();
                    LoanApps oLoanApps = XSDPluginDesktop.Find<LoanApps>(oMain).Single();
                    Assert.Same(oMain, oLoanApps.Parent.Parent);
                    Assert.Empty(XSDPluginDesktop.Find<Dashboard>(oMain));
                    Assert.True(XSitesServerFixture.PumpUntil(() => XSDPluginDesktop.Find<ctlLoanApp>(oMain).Count() == 2, 15000));
                }
            }
        }
    }
}
