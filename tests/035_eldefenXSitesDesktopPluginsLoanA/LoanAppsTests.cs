/*
 * Exercises the LoanApps desktop plug-in against an XSitesServerFixture that serves two loan
 * applications. Each test opens the plug-in through OpenLoanApps, which waits until both rows
 * exist. The tests then reach private members (m_oController, m_oSettings, ImportFile, OnClick,
 * OnMouseClick) by reflection to act as the user or the controller. Results are checked in the UI
 * rows, in the PointFile written to disk, and in the server's loanapps.xml and the CurrentUser
 * data file. Each test disposes the frmMain window in its own using block.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using eldefen.Mortgage.LoanApp.Calyx;
using eldefen.XSitesDesktop.Plugins.LoanApps;
using eldefen.XSitesDesktop.Plugins.LoanApps.Controls;
using eldefen.XSitesDesktop.UI;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// Shares the XSitesDesktop collection, so these tests run one at a time with the other desktop
    /// tests.
    /// </summary>
    [Collection("XSitesDesktop")]
    public class LoanAppsTests
    {
        /// <summary>
        /// Locates PointFieldIDs.csv beside the LoanApps assembly. The assembly's CodeBase URI is
        /// converted to a local path before its directory is taken.
        /// </summary>
        private static string PointFieldMap
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(LoanApps).Assembly.CodeBase).LocalPath), "PointFieldIDs.csv"); }
        }

        /// <summary>
        /// Returns the window through the out parameter. The copy in oWindow is needed because a
        /// lambda cannot capture an out parameter.
        /// </summary>
        private static LoanApps OpenLoanApps(XSitesServerFixture oServer, out frmMain oMain)
        {
            oMain = XSDPluginDesktop.Open(oServer, typeof(LoanApps));
            frmMain oWindow = oMain;
            // The list comes in from the LoanApp service in the background.
            Assert.True(XSitesServerFixture.PumpUntil(() => XSDPluginDesktop.Find<ctlLoanApp>(oWindow).Count() == 2, 15000));
            // Single() also asserts that exactly one LoanApps instance is hosted in the window.
            return XSDPluginDesktop.Find<LoanApps>(oMain).Single();
        }

        [Fact]
        public void LoanApps_ListsTheLoanApplications_ExportsOneToAPointFile_AndImportsItBack()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                frmMain oMain;
                LoanApps oPlugin = OpenLoanApps(oServer, out oMain);
                using (oMain)
                {
                    ctlLoanApp[] arrRows = XSDPluginDesktop.Find<ctlLoanApp>(oPlugin).ToArray();
                    // IDs are sorted before the comparison, so the check does not depend on the
                    // order of rows in the control tree.
                    Assert.Equal(new[] { 1, 2 }, arrRows.Select(r => r.LoanAppID).OrderBy(n => n).ToArray());
                    Assert.True(arrRows.All(r => r.Visible));

                    // The Loan Applications menu starts hidden; the plug-in's Loan App button shows it on the
                    // desktop's menu bar, where a click opens it, and Export to Point exports the selected row.
                    arrRows.Single(r => r.LoanAppID == 2).Selected = true;
                    Click(XSDPluginDesktop.Find<PictureBox>(oPlugin).Single(b => b.Name == "btnLoanApp"));
                    Bar oBar = oMain.Controls.OfType<eldefen.Common.MenuControl.MenuControl2>().Single().AcrossMenu;
                    ButtonItem oMenu = (ButtonItem)oBar.Items.Cast<BaseItem>().Single(i => i.Text == "Loan Applications");
                    Assert.True(oMenu.Visible);
                    // Centre of the menu button. HitTest must return that same item, which shows
                    // the visible button really sits at its Bounds before the synthetic click is
                    // sent there.
                    Point ptMenu = new Point(oMenu.Bounds.Left + oMenu.Bounds.Width / 2, oMenu.Bounds.Top + oMenu.Bounds.Height / 2);
                    Assert.Same(oMenu, oBar.HitTest(ptMenu));
                    // Invokes the protected OnMouseClick so that the bar receives a left click at
                    // the menu's centre, which opens its popup.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oBar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, ptMenu.X, ptMenu.Y, 0) });
                    ToolStripItem oExport = oMenu.PopupMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Export to Point");
                    Assert.True(oExport.Enabled);
                    // Exports loan 2, the row selected above.
                    oExport.PerformClick();

                    string strFile = Path.Combine(oPlugin.Shell.ApplicationPath, "TempLoanApps\\LoanApp.hcons");
                    PointFile pfExported;
                    using (FileStream s = File.OpenRead(strFile))
                        pfExported = new PointFile(s, null, PointFieldMap);
                    // Fields are read back by numeric ID through the map: loan 2 carries Jones,
                    // 180000 and Peoria.
                    Assert.Equal("2", pfExported.GetValueByID((int)PointFile.LoanMap.LOANNUMBER));
                    Assert.Equal("Jones", pfExported.GetValueByID((int)PointFile.PersonalMap.LAST_NAME));
                    Assert.Equal("180000", pfExported.GetValueByID((int)PointFile.LoanMap.AMOUNT));
                    Assert.Equal("Peoria", pfExported.GetValueByID((int)PointFile.AddressMap.SUBPROPADDRESS_CITY));

                    // The loan, changed in Point, comes back in (Import) over the one it was exported from.
                    pfExported.SetValueByID((int)PointFile.LoanMap.AMOUNT, "195000");
                    // The file is overwritten in place with the amount raised to 195000, then
                    // passed to the private ImportFile as a file coming back.
                    using (BinaryWriter w = new BinaryWriter(File.Create(strFile)))
                        pfExported.Save(w, PointFile.Applicant.Borrower, strFile);
                    // The controller is fetched before the import so that LoanAppsChanged can be
                    // checked afterwards.
                    clsController oController = Controller(oPlugin);
                    typeof(LoanApps).GetMethod("ImportFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oPlugin, new object[] { strFile });
                    // The import records the matched loan ID in the LoanApplicationImports element
                    // of the CurrentUser data file.
                    Assert.Equal("2", (string)XElement.Load(Path.Combine(oPlugin.Shell.ApplicationPath, "Data\\eldefen.XSitesDesktop.Database.Data.CurrentUser.xml"))
                        .Element("LoanApplicationImports").Attribute("LoanApplicationID"));

                    // The server still holds exactly two loans, so the import updated loan 2 in
                    // place rather than adding a third.
                    XElement[] arrLoans = XElement.Load(Path.Combine(oServer.DataDir, "loanapps.xml")).Elements("LoanApplication").ToArray();
                    Assert.Equal(2, arrLoans.Length);
                    XElement xLoan = arrLoans.Single(l => (string)l.Element("LoanApplicationID") == "2");
                    Assert.Equal("195000", (string)xLoan.Element("LoanAmount"));
                    Assert.Equal("Jones", (string)xLoan.Element("BOLast"));
                    Assert.True(oController.LoanAppsChanged);
                }
            }
        }

        /// <summary>
        /// Calls the protected OnClick to raise Click without a real mouse or an on-screen control.
        /// </summary>
        private static void Click(Control oControl)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oControl, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Single() fails if the row has no label named lblStatus or more than one.
        /// </summary>
        private static string StatusText(ctlLoanApp oRow)
        {
            return XSDPluginDesktop.Find<Label>(oRow).Single(l => l.Name == "lblStatus").Text;
        }

        /// <summary>
        /// Reads the private m_oController field, which several tests drive directly.
        /// </summary>
        private static clsController Controller(LoanApps oPlugin)
        {
            return (clsController)typeof(LoanApps).GetField("m_oController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPlugin);
        }

        [Fact]
        public void StatusMenu_UpdateStatus_ShowsTheServicesStatusAfterARefresh()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                frmMain oMain;
                LoanApps oPlugin = OpenLoanApps(oServer, out oMain);
                using (oMain)
                {
                    // Rows are found again on each call rather than cached, so the check reads
                    // whatever rows exist after the refresh.
                    Func<int, ctlLoanApp> Row = n => XSDPluginDesktop.Find<ctlLoanApp>(oPlugin).Single(r => r.LoanAppID == n);
                    Assert.Equal("Pending", StatusText(Row(1)));
                    ctlStatusMenu oMenu = oPlugin.GetMenuItems().OfType<ctlStatusMenu>().Single();
                    ((ButtonItem)oMenu.MenuItem.SubItems["btnUpdate"]).RaiseClick();
                    // No pumping follows this click, so the refresh is expected to finish within
                    // it. Only loan 1 changes to In Process.
                    Click(XSDPluginDesktop.Find<PictureBox>(oPlugin).Single(b => b.Name == "btnRefresh"));
                    Assert.Equal("In Process", StatusText(Row(1)));
                    Assert.Equal("Pending", StatusText(Row(2)));
                }
            }
        }

        [Fact]
        public void Refresh_ForAUserOfLoanLeads_FlagsTheIncompleteApplications()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                frmMain oMain;
                LoanApps oPlugin = OpenLoanApps(oServer, out oMain);
                using (oMain)
                {
                    // Reads the Visible flag of picIncomplete on the given loan's row.
                    Func<int, bool> Flagged = n => XSDPluginDesktop.Find<PictureBox>(XSDPluginDesktop.Find<ctlLoanApp>(oPlugin).Single(r => r.LoanAppID == n)).Single(p => p.Name == "picIncomplete").Visible;
                    Assert.False(Flagged(2));
                    // Turns on LoanLeadsUseYN in the plug-in's private settings object, so that
                    // the next refresh applies the incomplete-application check.
                    object oSettings = typeof(LoanApps).GetField("m_oSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPlugin);
                    oSettings.GetType().GetProperty("LoanLeadsUseYN").SetValue(oSettings, true);
                    Click(XSDPluginDesktop.Find<PictureBox>(oPlugin).Single(b => b.Name == "btnRefresh"));
                    // This refresh finishes in the background, hence PumpUntil. Loan 2 becomes
                    // flagged while loan 1 stays clear.
                    Assert.True(XSitesServerFixture.PumpUntil(() => Flagged(2), 15000));
                    Assert.False(Flagged(1));
                }
            }
        }

        [Fact]
        public void ReplaceStatusWithCalyx_PutsThePointFilesMilestonesInPlaceOfTheStatus_Once()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                frmMain oMain;
                LoanApps oPlugin = OpenLoanApps(oServer, out oMain);
                using (oMain)
                {
                    // A PointFile built from the field map alone, with only the opened and
                    // submitted milestone dates set.
                    PointFile pfCalyx = new PointFile(PointFieldMap);
                    pfCalyx.SetValueByID((int)PointFile.StatusMap.OPENED_DATE, "12/02/2026");
                    pfCalyx.SetValueByID((int)PointFile.StatusMap.SUBMITTED_DATE, "12/09/2026");
                    string strFile = Path.Combine(oServer.DataDir, "status.hcons");
                    using (BinaryWriter w = new BinaryWriter(File.Create(strFile)))
                        pfCalyx.Save(w, PointFile.Applicant.Borrower, strFile);

                    clsController oController = Controller(oPlugin);
                    // True means loan 1's status was replaced. The milestones come back with the
                    // later one first: Submitted, then Opened.
                    Assert.True(oController.ReplaceStatusWithCalyx(1, strFile));
                    Assert.Equal(new[] { "Submitted", "Opened" }, oController.DownloadStatus(1).Select(st => st.Description).ToArray());
                    // DateReceived carries the submitted date. .Date drops any time part before
                    // the comparison.
                    Assert.Equal(new DateTime(2026, 12, 9), oController.DownloadStatus(1)[0].DateReceived.Date);
                    // The file's status is now the loan's: nothing to replace.
                    Assert.False(oController.ReplaceStatusWithCalyx(1, strFile));
                }
            }
        }

        [Fact]
        public void ExportToCalyx_OfALoanTheServiceDoesNotHave_FailsWithoutAFile()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                frmMain oMain;
                LoanApps oPlugin = OpenLoanApps(oServer, out oMain);
                using (oMain)
                {
                    // Loan 99 is not one of the service's two loans.
                    clsController oController = (clsController)typeof(LoanApps).GetField("m_oController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPlugin);
                    string strFile = Path.Combine(oServer.DataDir, "missing.hcons");
                    // The export returns false and leaves no file at the target path.
                    Assert.False(oController.ExportToCalyx(99, strFile));
                    Assert.False(File.Exists(strFile));
                }
            }
        }
    }
}
