/*
 * Defines a test plug-in (two pages and a destination controller) inside this test assembly, then
 * checks that the delivery-plugin configuration classes load, save and instantiate it. The first
 * test builds a plug-in folder under a temporary directory. It copies this assembly in as the
 * plug-in's DLL and writes both XML files, then goes from AvailablePlugins.xml through
 * PluginConfiguration to a DeliveryPluginController whose pages come from those XML entries. The
 * second test round-trips a PluginConfiguration through Save and FromFile.
 */
using System;
using System.IO;
using System.Linq;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Xunit;

namespace eldefen.Tests
{
    // A plug-in for the tests: its pages and controller live in this test assembly, which the test
    // installs as the plug-in's assembly.
    public class TestOrderPage : DeliveryPluginPageBase
    {
        public TestOrderPage(IDeliveryPluginHost host) : base(host) { }
        public string Greeting { get; set; }
        /// <summary>
        /// The view's Name is the only mark telling which page created it; the test checks
        /// "OrderView" against page 1.
        /// </summary>
        protected override DeliveryPluginPageViewBase CreateView() { return new DeliveryPluginPageViewBase(Host) { Name = "OrderView" }; }
    }

    public class TestSendPage : DeliveryPluginPageBase
    {
        public TestSendPage(IDeliveryPluginHost host) : base(host) { }
        protected override DeliveryPluginPageViewBase CreateView() { return new DeliveryPluginPageViewBase(Host) { Name = "SendView" }; }
    }

    public class TestDestinationController : DestinationPluginControllerBase
    {
        public TestDestinationController(IDeliveryPluginHost host) : base(host) { }
        /// <summary>
        /// Send is left empty because the tests only check that the controller named by
        /// ControllerType is instantiated.
        /// </summary>
        public override void Send() { }
    }

    public class DeliveryPluginControllerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own folder; the
        /// "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "plug037_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Cleanup swallows IO and access errors, for example a folder never created
            // (DirectoryNotFoundException is an IOException) or a copied DLL still locked by the
            // loaded assembly.
            try { Directory.Delete(m_dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        [Fact]
        public void ThePluginsOfAvailablePluginsXml_LoadWithTheirPages()
        {
            string bin = Path.Combine(m_dir, "TESTPLUG", "bin");
            Directory.CreateDirectory(bin);
            // Copying this test assembly's file to bin\TestPlugin.dll puts the three test types at
            // the DllPath the Send page names.
            File.Copy(typeof(TestOrderPage).Assembly.Location, Path.Combine(bin, "TestPlugin.dll"));
            // Of the two entries, only TESTPLUG has Type Destination and the product codes
            // "AP,RV"; SRC is there to check listing order and filtering.
            File.WriteAllText(Path.Combine(m_dir, "AvailablePlugins.xml"),
                "<AvailablePluginConfiguration><AvailablePlugins>" +
                "<AvailablePlugin Code=\"SRC\" Name=\"Report source\" PackageName=\"Source\" Type=\"Source\" PluginId=\"4\"/>" +
                "<AvailablePlugin Code=\"TESTPLUG\" Name=\"Test lender\" PackageName=\"TestPlugin\" Type=\"Destination\" PluginId=\"7\" ProductCode=\"AP,RV\">" +
                "<MismoXtfKey Section=\"UAD\" Key=\"1004\" Value=\"URAR\"/></AvailablePlugin>" +
                "</AvailablePlugins></AvailablePluginConfiguration>");
            // Pages are written with Num 2 before Num 1, and only the Send page gives a DllPath,
            // so the assertions below show lookup by Num rather than by XML order.
            File.WriteAllText(Path.Combine(m_dir, "TESTPLUG", "TestPlugin.xml"),
                "<Plugin Name=\"Test lender\" ControllerType=\"eldefen.Tests.TestDestinationController\"><Pages>" +
                "<Page Num=\"2\" Name=\"Send\"><DllPath>bin\\TestPlugin.dll</DllPath><DllTypeName>eldefen.Tests.TestSendPage</DllTypeName></Page>" +
                "<Page Num=\"1\" Name=\"Find order\"><DllTypeName>eldefen.Tests.TestOrderPage</DllTypeName>" +
                "<Properties><Properties Name=\"Greeting\" Value=\"Hello\"/></Properties></Page>" +
                "</Pages></Plugin>");

            AvailablePluginConfiguration plugins = AvailablePluginConfiguration.Load(Path.Combine(m_dir, "AvailablePlugins.xml"));
            Assert.Equal(new[] { "SRC", "TESTPLUG" }, plugins.Plugins.Select(p => p.Code).ToArray());
            // "RV" is the second code in the comma-separated ProductCode, so a match requires
            // splitting that list.
            AvailablePlugin plugin = plugins.FindPluginByProductCode("RV");
            Assert.Same(plugin, plugins.GetDestinationPlugins().Single());
            Assert.Equal("URAR", plugin.MismoXtfKeys.Single().Value);

            PluginConfiguration config = PluginConfiguration.FromAvailablePlugin(plugin);
            using (DeliveryPluginController controller = new DeliveryPluginController(null, plugin, config))
            {
                controller.InitializePages();

                // Indexer and GetPage both take the page's Num; with two pages, Num 3 yields null
                // instead of throwing.
                Assert.Equal(2, controller.PageCount);
                Assert.IsType<TestDestinationController>(controller.DestinationPluginController);
                var order = Assert.IsType<TestOrderPage>(controller[1]);
                Assert.Equal("Find order", order.PageTitle);
                Assert.Equal("Hello", order.Greeting);
                Assert.Equal("OrderView", order.View.Name);
                Assert.Equal("TESTPLUG", order.PluginCode);
                Assert.Equal("SendView", Assert.IsType<TestSendPage>(controller.GetPage(2)).View.Name);
                Assert.Null(controller.GetPage(3));
            }
        }

        [Fact]
        public void AConfigurationSavedWithPages_LoadsThemAgain()
        {
            Directory.CreateDirectory(m_dir);
            string file = Path.Combine(m_dir, "TestPlugin.xml");
            // This test writes the configuration straight through Save, so no plug-in assembly or
            // folder layout is needed.
            new PluginConfiguration
            {
                Name = "Test lender",
                Pages = new PluginPageConfigurationCollection { new PluginPageConfiguration { Index = 1, Name = "Find order", TypeName = "eldefen.Tests.TestOrderPage" } },
                PrecheckPages = new PluginPrecheckPageConfigurationCollection { new PluginPageConfiguration { Index = 1, Name = "Check report" } }
            }.Save(file);

            PluginConfiguration config = PluginConfiguration.FromFile(file);
            Assert.Equal("Test lender", config.Name);
            Assert.Equal("eldefen.Tests.TestOrderPage", Assert.Single(config.Pages).TypeName);
            Assert.Equal("Check report", Assert.Single(config.PrecheckPages).Name);
        }
    }
}
