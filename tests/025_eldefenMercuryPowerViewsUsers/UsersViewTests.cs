/*
 * Loads the PowerViews.xml plug-in definitions through PluginController, activates the Users
 * plug-in and checks that its single menu item sits under Views\Users. It then fetches the page at
 * the Users view's URL and expects it to list the MercuryStandIn's users without showing the login
 * password used elsewhere in these tests.
 */
using System;
using System.Net;
using eldefen.Common.PluginLib;
using eldefen.Mercury.PowerView;
using Xunit;

namespace eldefen.Tests
{
    // Uses the Mercury.Library URL settings through MercuryStandIn: runs in the 040 collection.
    [Collection("Mercury.Library")]
    public class UsersViewTests
    {
        [Fact]
        public void UsersView_LoadedFromTheHostsPluginXml_PointsAtThePageListingTheStandInsUsers()
        {
            // ProgramDir ends in exactly one slash, because any trailing slashes on BaseDirectory
            // are trimmed before one is appended.
            using (new MercuryStandIn())
            using (var controller = new PluginController(null) { ProgramDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/", PluginDefinitionDir = AppDomain.CurrentDomain.BaseDirectory, PluginXmlFileName = "PowerViews.xml" })
            {
                controller.LoadPlugins();
                IPlugin plugin = controller.ActivatePlugin("Users");
                Assert.IsType<eldefen.Mercury.PowerViews.Users.Users>(plugin);
                Assert.Equal(@"Views\Users", Assert.IsType<MercuryMenu>(Assert.Single(plugin.GetMenuItems())).Path);

                // The page is fetched over HTTP from the URL that View builds, so this call needs
                // the MercuryStandIn created above to be active.
                string page = new WebClient().DownloadString(new View(View.VIEW_USERS, "Users").Url);
                Assert.Contains("<td>Ann Appraiser</td><td>ann@appraisals.example</td>", page);
                Assert.Contains("<td>reviewer2</td><td>Rob Reviewer</td>", page);
                Assert.DoesNotContain("Secret#1", page);
                plugin.Dispose();
            }
        }
    }
}
