using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Controls;
using eldefen.XSitesDesktop.Common;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class UpgradeTests
    {
        internal static UserData LogIn(XSitesServerFixture oServer, string strUser, string strPassword)
        {
            XSDSettings oSettings = new XSDSettings(Path.Combine(oServer.DataDir, "Settings.xml"));
            oSettings.WebSite = oServer.Server.Site;
            UserData oUser = new UserData();
            oUser.Settings = oSettings;
            Assert.True(oUser.Load(strUser, strPassword, oSettings.WebSite));
            return oUser;
        }

        [Fact]
        public void UpgradeAndFreeTrial_Open_AndRefuseWithoutPayment()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                UserData oUser = LogIn(oServer, "demo", "demo");

                using (frmUpgrade frm = new frmUpgrade(frmUpgrade.Source.Chat, oUser))
                {
                    frm.Show();
                    // Free Trial asks the Account service, which has no payment on file: the form stays.
                    frm.Controls.OfType<GlassButton>().Single(b => b.Text == "Free Trial").PerformClick();
                    Assert.True(frm.Visible);
                    Assert.NotEqual(DialogResult.Yes, frm.DialogResult);
                    Assert.Equal(AWSAccountLevel.Unknown, frm.CreatedAWSLevel);
                }

                // The chat licence check answers unpaid too, so the trial form offers no trial.
                var oLicense = WebServicesManager.XSDChat(oServer.Server.Site).HasLicense(oUser.UserName, oUser.Password);
                Assert.False(oLicense.Success);
                Assert.Equal("No payment on file for this account.", oLicense.Error);
                using (frmFreeTrial frm = new frmFreeTrial(oLicense.Success))
                {
                    frm.Show();
                    Assert.False(frm.Controls.OfType<GlassButton>().Single(b => b.Text == "Cancel").Visible);
                }
            }
        }

        [Fact]
        public void Upgrade_WithoutAccount_ShowsTheProgramsUpgradeText()
        {
            using (frmUpgrade frm = new frmUpgrade(frmUpgrade.Source.LoanRates))
                Assert.StartsWith("This feature is available in the Standard level of service.", frm.Controls.OfType<Label>().Single(l => l.Name == "lblText").Text);
        }
    }
}
