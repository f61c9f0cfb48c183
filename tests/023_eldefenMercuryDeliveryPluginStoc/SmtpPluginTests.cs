/*
 * Fakes the delivery wizard's host with a RealProxy so the stock SMTP plug-in can be installed
 * into a temp folder, loaded, and driven end to end against a local SMTP server. StockHost answers
 * IDeliveryPluginHost calls from its own dictionaries and fields. Load installs the plug-in files,
 * picks the single destination plug-in and builds its pages. The test fills in the SMTP page, lets
 * the plug-in send, and checks the mail the server saved. APPDATA is redirected to the temp folder
 * so that the mercury.xml written there, naming the local server, is the one in effect; the
 * APPDATA collection keeps tests that touch that variable from running together.
 */
extern alias corelib;
extern alias stockpages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.DeliveryPlugin.Common.Model;
using Xunit;

namespace eldefen.Tests
{
    // The host's side of the wizard for the stock plug-in: state items, host paths, the destination, the Mercury orders
    // and the selected order; and the stock SMTP plug-in loaded as the delivery program loads it (its AvailablePlugins.xml
    // and plug-in XML as shipped, its assembly in SMTP\bin).
    class StockHost : RealProxy
    {
        /// <summary>
        /// Backs GetStateItem, SetStateItem and SetValue; tests seed it before loading and read it
        /// after sending.
        /// </summary>
        public readonly Dictionary<string, object> State = new Dictionary<string, object>();
        /// <summary>
        /// A path that was never set comes back from GetHostPath as null.
        /// </summary>
        public readonly Dictionary<HostPath, string> Paths = new Dictionary<HostPath, string>();
        public AvailablePlugin Destination;
        public global::Mercury.Orders.MercOrders Orders;
        public global::Mercury.Orders.MercOrder Selected;
        /// <summary>
        /// The proxy claims the host interface, so every call made through Proxy lands in Invoke.
        /// </summary>
        public StockHost() : base(typeof(IDeliveryPluginHost)) { }
        public override IMessage Invoke(IMessage msg)
        {
            // Calls are dispatched by method name only; property accesses arrive as get_ and set_
            // names.
            var call = (IMethodCallMessage)msg;
            object ret = null;
            switch (call.MethodName)
            {
                // A missing key returns null rather than throwing.
                case "GetStateItem": State.TryGetValue((string)call.Args[0], out ret); break;
                // SetValue and SetStateItem both store into the same dictionary, overwriting any
                // existing key.
                case "SetValue": case "SetStateItem": State[(string)call.Args[0]] = call.Args[1]; break;
                case "GetHostPath": Paths.TryGetValue((HostPath)call.Args[0], out string path); ret = path; break;
                case "get_DestinationPlugin": ret = Destination; break;
                case "get_MercOrders": ret = Orders; break;
                case "GetSelectedOrder": ret = Selected; break;
                case "SetSelectedOrder": Selected = (global::Mercury.Orders.MercOrder)call.Args[0]; break;
                // Calls whose effects the tests don't check are accepted and do nothing.
                case "set_CurrentPluginController": case "DiscardAllPanels": case "UpdateNextButton": break;
                // Any other host member fails with NotSupportedException naming it, so a plug-in
                // that reaches for an unhandled part of the host shows up at once.
                default: throw new NotSupportedException(call.MethodName);
            }
            // The ReturnMessage carries no out arguments; ret stays null for void members.
            return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
        }

        public IDeliveryPluginHost Proxy { get { return (IDeliveryPluginHost)GetTransparentProxy(); } }

        /// <summary>Installs the shipped plug-in in dir\program as the delivery program's build does (the SMTP password
        /// encrypted with guid; another plug-in XML in place of the shipped one when given) and returns that folder.</summary>
        public static string Install(string dir, string guid, string pluginXml = null)
        {
            // Walks up from the test binaries' folder until one holds the shipped Plugins folder;
            // if none does, GetDirectoryName eventually returns null and Path.Combine throws.
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(shipped, "023_eldefenMercuryDeliveryPluginStoc", "Plugins")))
                shipped = Path.GetDirectoryName(shipped);
            shipped = Path.Combine(shipped, "023_eldefenMercuryDeliveryPluginStoc", "Plugins");
            string plugins = Path.Combine(dir, "program");
            Directory.CreateDirectory(Path.Combine(plugins, "SMTP", "bin"));
            // The shipped file's empty encPassword is replaced by the test password encrypted with
            // guid, the same guid the SMTP test puts into DeliveryInitiateReturn.
            File.WriteAllText(Path.Combine(plugins, "AvailablePlugins.xml"), File.ReadAllText(Path.Combine(shipped, "AvailablePlugins.xml"))
                .Replace("encPassword=\"\"", "encPassword=\"" + corelib::eldefen.Mercury.DeliveryPlugin.CoreLibrary.EncryptionUtility.Encrypt(guid, "s3cret") + "\""));
            // pluginXml lets callers swap in another page layout under the shipped file name.
            File.Copy(pluginXml ?? Path.Combine(shipped, "SMTP", "eldefen.Mercury.DeliveryPlugin.StockPages.xml"), Path.Combine(plugins, "SMTP", "eldefen.Mercury.DeliveryPlugin.StockPages.xml"));
            // The stock pages assembly already loaded by the tests is copied in as the plug-in's
            // bin DLL.
            File.Copy(typeof(stockpages::eldefen.Mercury.DeliveryPlugin.StockPages.ErrorsAndOmissionsPage).Assembly.Location,
                Path.Combine(plugins, "SMTP", "bin", "eldefen.Mercury.DeliveryPlugin.StockPages.dll"));
            return plugins;
        }

        /// <summary>Installs the shipped plug-in in dir (the SMTP password encrypted with guid) and loads it for this host.</summary>
        public DeliveryPluginController Load(string dir, string guid, string pluginXml = null)
        {
            string plugins = Install(dir, guid, pluginXml);
            // Single throws unless the file lists exactly one destination plug-in.
            Destination = AvailablePluginConfiguration.Load(Path.Combine(plugins, "AvailablePlugins.xml")).GetDestinationPlugins().Single();
            var controller = new DeliveryPluginController(Proxy, Destination, PluginConfiguration.FromAvailablePlugin(Destination));
            // The pages must be built before callers index the controller.
            controller.InitializePages();
            return controller;
        }
    }

    [Collection("APPDATA")]
    public class SmtpPluginTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "smtp023_" + Guid.NewGuid().ToString("N"));
        readonly string m_oldAppData = Environment.GetEnvironmentVariable("APPDATA");
        /// <summary>
        /// Started on port 0, so the port is assigned at start and read back from Port; received
        /// mail is saved as files under out.
        /// </summary>
        readonly SmtpServer.Server m_server;

        public SmtpPluginTests()
        {
            m_server = new SmtpServer.Server(0, Path.Combine(m_dir, "out"));
            m_server.Start();
            Environment.SetEnvironmentVariable("APPDATA", m_dir);
            // Backslashes become forward slashes so the path also resolves where '/' is the
            // separator.
            string settings = Environment.ExpandEnvironmentVariables(@"%APPDATA%\Eldefen\Mercury").Replace('\\', '/');
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(settings, "mercury.xml"),
                "<mercury><smtpServers><server host=\"127.0.0.1\" port=\"" + m_server.Port + "\"/></smtpServers></mercury>");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("APPDATA", m_oldAppData);
            m_server.Dispose();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheStockSmtpPage_TakesTheMail_AndThePluginSendsTheReportToTheSmtpServer()
        {
            // The same GUID encrypts the password at install and goes into DeliveryInitiateReturn.
            string guid = Guid.NewGuid().ToString();
            var host = new StockHost();
            host.Paths[HostPath.WorkingXap] = Path.Combine(m_dir, "report.xap");
            // Any text will do as the report; its base64 form is searched for in the mail.
            File.WriteAllText(host.Paths[HostPath.WorkingXap], "XAP OF 12 ELM STREET");
            host.Selected = new global::Mercury.Orders.MercOrder { Address1 = "12 Elm Street", City = "Springfield", State = "IL", Borrower = "J. Doe" };
            host.State[DeliveryPluginStateKeys.DeliveryInitiateReturn] = new DeliveryInitiateReturn { GUID = guid };

            using (var controller = host.Load(m_dir, guid))
            {
                // Index 3 is the SMTP page in the shipped plug-in XML's page order.
                var page = (stockpages::eldefen.Mercury.DeliveryPlugin.StockPages.SmtpDeliveryPage)controller[3];
                page.Activate();
                Control Field(string name) => page.View.Controls.Find(name, true).Single();
                // The subject is built from the selected order's address, city and state.
                Assert.Contains("12 Elm Street, Springfield, IL", Field("txtSubject").Text);
                Field("txtDestinationEmailAddress").Text = "client@lender.test";
                Field("txtYourEmailAddress").Text = "appraiser";
                // A sender address without a domain is refused, and the page keeps the wizard
                // where it is.
                Assert.False(page.LeavePage(NavigationDirection.Next));
                Field("txtYourEmailAddress").Text = "appraiser@office.test";
                Assert.True(page.LeavePage(NavigationDirection.Next));

                // Sends through the local server named in the settings file written by the
                // constructor.
                controller.DestinationPluginController.PerformSend();
            }

            // The failure message lists every state value, so a failed run shows what the plug-in
            // recorded instead of DELIVERED.
            Assert.True(host.State.ContainsKey(DeliveryReturnFlags.DELIVERED), string.Join(", ", host.State.Values));
            // Single requires that exactly one mail file was written.
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(m_dir, "out")).Single());
            Assert.Contains("X-Envelope-To: client@lender.test", mail);
            Assert.Contains("12 Elm Street, Springfield, IL", mail);
            // The attachment is expected as the base64 of the working XAP's bytes.
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("XAP OF 12 ELM STREET")), mail);
        }
    }
}
