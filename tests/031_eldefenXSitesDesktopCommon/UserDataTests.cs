/*
 * Loads the demo account from an XSitesServerFixture's site, then checks the identifiers, company,
 * trial account level and the single server-type site that UserData fills in. A second load with a
 * wrong password must return false.
 */
using System;
using System.Linq;
using eldefen.XSitesDesktop.Common;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class UserDataTests
    {
        [Fact]
        public void Load_TakesTheAccountAndSites_OrRefusesABadPassword()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                UserData oUser = new UserData();
                Assert.True(oUser.Load("demo", "demo", oServer.Server.Site));
                Assert.Equal(1001, oUser.PassportID);
                Assert.Equal(5001m, oUser.CustomerNumber);
                Assert.Equal("Demo Appraisals", oUser.CompanyName);
                Assert.Equal(AWSAccountLevel.Trial, oUser.XSDAccount.Level);
                Assert.Equal("demo.xsite.example", oUser.UserSites.Single().Domain);
                Assert.Equal(XSiteType.Server, oUser.SelectedSite.XSiteType);

                // A new UserData is used so nothing already loaded by the successful call is
                // involved.
                Assert.False(new UserData().Load("demo", "wrong", oServer.Server.Site));
            }
        }
    }
}
