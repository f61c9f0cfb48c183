/*
 * Checks the upgrade form against a running XSites server. LogIn loads a user through settings
 * pointed at the fixture's server, and the tests inspect the form's controls with that user or
 * with none. Each test that needs the server creates and disposes its own fixture, so no server
 * data is shared between tests.
 */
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
        /// <summary>
        /// Settings.xml comes from the fixture's temporary copy of the data, and its site is
        /// replaced by the running server's before Load. A failed login fails the test here instead
        /// of surfacing later as a null user.
        /// </summary>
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
        public void Upgrade_FreeTrial_IsRefusedWithoutPayment()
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
            }
        }

        [Fact]
        public void Upgrade_WithoutAccount_ShowsTheProgramsUpgradeText()
        {
            // With no user given, the label's text is expected to be the program's own LoanRates
            // wording, and only its opening sentence is compared.
            using (frmUpgrade frm = new frmUpgrade(frmUpgrade.Source.LoanRates))
                Assert.StartsWith("This feature is available in the Standard level of service.", frm.Controls.OfType<Label>().Single(l => l.Name == "lblText").Text);
        }
    }
}
