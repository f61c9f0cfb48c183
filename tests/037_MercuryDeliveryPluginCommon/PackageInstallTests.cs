/*
 * Installs delivery plug-in packages from a MercuryStandIn's data folder into a per-test temp
 * install root and checks the outcome. Each test lays out a package folder under DataDir/packages.
 * Offered then points the static InstallHelper.InstallPath at the temp root, records the installed
 * Core Library as update 3, and writes a one-entry plug-in list. PackageUpdateProcess installs
 * from that entry, and the assertions check what landed on disk or what DeliveryPluginController
 * loads. Dispose clears the static install path and deletes the temp root.
 */
using System;
using System.IO;
using System.Net;
using eldefen.Common.Library;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.DeliveryPlugin.Common.Packages;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, which matters here because
    /// InstallHelper.InstallPath is static and every test overwrites it.
    /// </summary>
    [Collection("Mercury.Library")]
    public class PackageInstallTests : IDisposable
    {
        /// <summary>
        /// A fresh folder name per test instance; nothing creates it here, only the writes Offered
        /// makes once it is the install path.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "pkg037_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The static path is cleared before the folder is deleted, and delete failures are
            // swallowed so cleanup never fails a test.
            InstallHelper.InstallPath = null;
            try { Directory.Delete(m_dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        /// <summary>The program's plug-in list (Packages/Plugins/AvailablePlugins.xml) offering update 3 of the package from the stand-in; the Core Library of update 3 installed.</summary>
        AvailablePlugin Offered(MercuryStandIn mercury, string package)
        {
            // Set before any of the package paths below are built.
            InstallHelper.InstallPath = m_dir;
            // The installed Core Library is recorded as update 3; the third test offers an update
            // 2 package against it and expects a refusal.
            new PackageDetails { Name = CoreLibraryPackage.CoreLibraryPackageName, Update = 3 }.Save(Path.Combine(CoreLibraryPackage.CoreLibraryBinPath, PackageDetails.FileName));
            string list = Path.Combine(DeliveryPluginPackage.BaseDeliveryPluginPackagesPath, "AvailablePlugins.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(list));
            // UpdateURL ends in packages/, matching the DataDir/packages folder where each test
            // lays out its package; Code and PackageName are both the package folder name.
            File.WriteAllText(list, "<AvailablePluginConfiguration><AvailablePlugins><AvailablePlugin Code=\"" + package + "\" Name=\"Test lender\" PackageName=\"" + package
                + "\" Type=\"Destination\" PluginId=\"7\" Update=\"3\" UpdateURL=\"" + mercury.Server.BaseUrl + "packages/\"/></AvailablePlugins></AvailablePluginConfiguration>");
            // The list holds one entry, so index 0 is the offered package.
            return AvailablePluginConfiguration.Load(list).Plugins[0];
        }

        [Fact]
        public void APluginPackageFromTheStandIn_IsInstalledWhereTheControllerLoadsIt()
        {
            using (var mercury = new MercuryStandIn())
            {
                // The package the stand-in serves: the plug-in's XML, its assembly and its details (update 3, as the Core Library's).
                string package = Path.Combine(mercury.DataDir, "packages", "TestPlugin");
                // The nested bin/TestPlugin folder gets a details file of its own below, as bin
                // does.
                Directory.CreateDirectory(Path.Combine(package, "bin", "TestPlugin"));
                // The test assembly itself is shipped as the plug-in DLL, so the TestOrderPage
                // type named in the XML can be loaded from it.
                File.Copy(typeof(TestOrderPage).Assembly.Location, Path.Combine(package, "bin", "TestPlugin.dll"));
                File.WriteAllText(Path.Combine(package, "TestPlugin.xml"), "<Plugin Name=\"Test lender\"><Pages><Page Num=\"1\" Name=\"Find order\">" +
                    "<DllTypeName>eldefen.Tests.TestOrderPage</DllTypeName></Page></Pages></Plugin>");
                // Update 3 in both details files equals the Core Library update written in
                // Offered; the third test's update 2 is refused.
                foreach (string details in new[] { Path.Combine(package, "bin"), Path.Combine(package, "bin", "TestPlugin") })
                    new PackageDetails { Name = "TestPlugin", Update = 3 }.Save(Path.Combine(details, PackageDetails.FileName));
                AvailablePlugin plugin = Offered(mercury, "TestPlugin");

                var process = new PackageUpdateProcess(plugin);
                // Nothing is installed under the fresh root yet, so update 3 is reported as
                // available.
                Assert.True(process.UpdateStatus.IsPluginUpdateAvailable);
                Assert.True(process.InstallUpdates());

                // The status is read back for the plug-in after installing, so the installed
                // update is confirmed, not only InstallUpdates' return value.
                Assert.Equal(3, PluginUpdateStatus.ForAvailablePlugin(plugin).CurrentPluginUpdate);
                // The controller is built from the same list entry the install used.
                using (var controller = new DeliveryPluginController(null, plugin, PluginConfiguration.FromAvailablePlugin(plugin)))
                {
                    controller.InitializePages();
                    // Page Num 1 from the plug-in XML is reached as index 1, and its title is the
                    // XML Name "Find order".
                    Assert.Equal("Find order", Assert.IsType<TestOrderPage>(controller[1]).PageTitle);
                }
            }
        }

        [Fact]
        public void APackageTheStandInDoesNotHold_IsNotFound_AndNothingIsInstalled()
        {
            using (var mercury = new MercuryStandIn())
            {
                AvailablePlugin plugin = Offered(mercury, "NoSuchPlugin");
                // The 404 for the absent package comes out of InstallUpdates as a WebException,
                // not as a false result.
                var ex = Assert.Throws<WebException>(() => new PackageUpdateProcess(plugin).InstallUpdates());
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)ex.Response).StatusCode);
                // The failed download leaves no bin folder for the plug-in.
                Assert.False(Directory.Exists(DeliveryPluginPackage.GetBinPath("NoSuchPlugin")));
            }
        }

        [Fact]
        public void APackageOfAnotherCoreLibraryUpdate_IsRefusedAsNotInstalled()
        {
            using (var mercury = new MercuryStandIn())
            {
                // Update 2 of the package, while the Core Library installed is update 3.
                string package = Path.Combine(mercury.DataDir, "packages", "OldPlugin");
                Directory.CreateDirectory(Path.Combine(package, "bin", "OldPlugin"));
                foreach (string details in new[] { Path.Combine(package, "bin"), Path.Combine(package, "bin", "OldPlugin") })
                    new PackageDetails { Name = "OldPlugin", Update = 2 }.Save(Path.Combine(details, PackageDetails.FileName));
                AvailablePlugin plugin = Offered(mercury, "OldPlugin");

                // ThrowsAny, because only the message is checked, not the exception type.
                Exception ex = Assert.ThrowsAny<Exception>(() => new PackageUpdateProcess(plugin).InstallUpdates());
                Assert.Contains("not compatible with the current Core Library version", ex.Message);
                // Its first install leaves no plug-in behind for the controller to load.
                Assert.False(Directory.Exists(new DeliveryPluginPackage("OldPlugin").InstallPath));
            }
        }
    }
}
