using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using eldefen.Mortgage.LoanApp.Calyx;
using eldefen.XSitesDesktop.Plugins.LoanApps;
using eldefen.XSitesDesktop.Plugins.LoanApps.Controls;
using eldefen.XSitesDesktop.UI;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class LoanAppsTests
    {
        private static string PointFieldMap
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(LoanApps).Assembly.CodeBase).LocalPath), "PointFieldIDs.csv"); }
        }

        private static LoanApps OpenLoanApps(XSitesServerFixture oServer, out frmMain oMain)
        {
            oMain = XSDPluginDesktop.Open(oServer, typeof(LoanApps));
            frmMain oWindow = oMain;
            // The list comes in from the LoanApp service in the background.
            Assert.True(XSitesServerFixture.PumpUntil(() => XSDPluginDesktop.Find<ctlLoanApp>(oWindow).Count() == 2, 15000));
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
                    Assert.Equal(new[] { 1, 2 }, arrRows.Select(r => r.LoanAppID).OrderBy(n => n).ToArray());
                    Assert.True(arrRows.All(r => r.Visible));

                    // Export the selected row through the plug-in's Loan Applications menu.
                    arrRows.Single(r => r.LoanAppID == 2).Selected = true;
                    ctlLoanAppMenu oMenu = oPlugin.GetMenuItems().OfType<ctlLoanAppMenu>().Single();
                    ButtonItem btnExport = (ButtonItem)oMenu.MenuItem.SubItems.Cast<BaseItem>().Single(i => i.Name == "btnExport");
                    Assert.True(btnExport.Enabled);
                    btnExport.RaiseClick();

                    string strFile = Path.Combine(oPlugin.Shell.ApplicationPath, "TempLoanApps\\LoanApp.hcons");
                    PointFile pfExported;
                    using (FileStream s = File.OpenRead(strFile))
                        pfExported = new PointFile(s, null, PointFieldMap);
                    Assert.Equal("2", pfExported.GetValueByID((int)PointFile.LoanMap.LOANNUMBER));
                    Assert.Equal("Jones", pfExported.GetValueByID((int)PointFile.PersonalMap.LAST_NAME));
                    Assert.Equal("180000", pfExported.GetValueByID((int)PointFile.LoanMap.AMOUNT));
                    Assert.Equal("Peoria", pfExported.GetValueByID((int)PointFile.AddressMap.SUBPROPADDRESS_CITY));

                    // The loan, changed in Point, comes back in over the one it was exported from.
                    pfExported.SetValueByID((int)PointFile.LoanMap.AMOUNT, "195000");
                    using (BinaryWriter w = new BinaryWriter(File.Create(strFile)))
                        pfExported.Save(w, PointFile.Applicant.Borrower, strFile);
                    clsController oController = (clsController)typeof(LoanApps).GetField("m_oController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPlugin);
                    oController.ImportLoan(strFile);

                    XElement[] arrLoans = XElement.Load(Path.Combine(oServer.DataDir, "loanapps.xml")).Elements("LoanApplication").ToArray();
                    Assert.Equal(2, arrLoans.Length);
                    XElement xLoan = arrLoans.Single(l => (string)l.Element("LoanApplicationID") == "2");
                    Assert.Equal("195000", (string)xLoan.Element("LoanAmount"));
                    Assert.Equal("Jones", (string)xLoan.Element("BOLast"));
                    Assert.True(oController.LoanAppsChanged);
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
                    clsController oController = (clsController)typeof(LoanApps).GetField("m_oController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPlugin);
                    string strFile = Path.Combine(oServer.DataDir, "missing.hcons");
                    Assert.False(oController.ExportToCalyx(99, strFile));
                    Assert.False(File.Exists(strFile));
                }
            }
        }
    }
}
