using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.Common.MenuControl;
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
        public void Desktop_WithItsShippedPluginList_ShowsATabPerPluginByCaption_AndThePluginsMenus()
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

                    // The active plug-in's menu is on the bar: the Dashboard's while it is shown.
                    Bar oBar = oMain.Controls.OfType<MenuControl2>().Single().AcrossMenu;
                    Assert.Contains("Refresh", oBar.Items.Cast<BaseItem>().Single(i => i.Text == "Dashboard").SubItems.Cast<BaseItem>().Select(i => i.Text));

                    // Each tab shows its caption (text in the strip's colour), and a click on the
                    // "Loan Apps" caption chooses that tab.
                    List<int> arrCaptionColumns = new List<int>();
                    using (Bitmap bmp = new Bitmap(oTabs.Width, oTabs.Height))
                    {
                        oTabs.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                        for (int x = 0; x < bmp.Width; x++)
                            for (int y = 3; y < bmp.Height - 3; y++)
                            {
                                Color c = bmp.GetPixel(x, y);
                                if (c.B > 150 && c.R < 120 && c.B - c.G > 40) { arrCaptionColumns.Add(x); break; }
                            }
                    }
                    // Captions are runs of columns with gaps of less than 10 pixels between their letters.
                    List<List<int>> arrCaptions = new List<List<int>>();
                    foreach (int x in arrCaptionColumns)
                        if (arrCaptions.Count > 0 && x - arrCaptions[arrCaptions.Count - 1].Last() < 10)
                            arrCaptions[arrCaptions.Count - 1].Add(x);
                        else
                            arrCaptions.Add(new List<int> { x });
                    Assert.Equal(arrTabs.Length, arrCaptions.Count);
                    List<int> oLoanAppsCaption = arrCaptions[Array.IndexOf(arrTabs, "Loan Apps")];
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oTabs,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, (oLoanAppsCaption.First() + oLoanAppsCaption.Last()) / 2, oTabs.Height / 2, 0) });
                    Application.DoEvents();
                    Assert.Equal("Loan Apps", oTabs.SelectedTab.Text);
                    Assert.DoesNotContain("Dashboard", oBar.Items.Cast<BaseItem>().Select(i => i.Text));
                    LoanApps oLoanApps = XSDPluginDesktop.Find<LoanApps>(oMain).Single();
                    Assert.Same(oMain, oLoanApps.Parent.Parent);
                    Assert.False(XSDPluginDesktop.Find<Dashboard>(oMain).Single().Visible);
                    Assert.True(XSitesServerFixture.PumpUntil(() => XSDPluginDesktop.Find<ctlLoanApp>(oMain).Count() == 2, 15000));

                    // Back on the Dashboard, Loan Apps stays in the window, hidden, so its download-folder
                    // scan still reaches the window as Parent.Parent.
                    oTabs.SelectedTab = oTabs.Tabs.Cast<TabItem>().Single(t => t.Text == "Dashboard");
                    Application.DoEvents();
                    Assert.Same(oMain, oLoanApps.Parent.Parent);
                    Assert.False(oLoanApps.Visible);
                    // A loan file dropped into its download folder meanwhile is announced by a toast.
                    string strDownloads = Path.Combine(oServer.DataDir, "downloads");
                    Directory.CreateDirectory(strDownloads);
                    oMain.XSDSettings.set_Setting("LOANAPPS_DownloadFolder", strDownloads);
                    File.WriteAllText(Path.Combine(strDownloads, "ann.hcons"), "<LoanApp><LoanApplicationID>1</LoanApplicationID><BOFirst>Ann</BOFirst><BOLast>Smith</BOLast><Status>Submitted</Status></LoanApp>");
                    Assert.True(XSitesServerFixture.PumpUntil(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "frmToast" && f.Owner == oMain), 15000));
                }
            }
        }
    }
}
