extern alias corelib;
extern alias stockpages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.DeliveryPlugin.Common.Model;
using Xunit;

namespace eldefen.Tests
{
    // The stock SMTP plug-in, loaded as the delivery program loads it (its AvailablePlugins.xml and plug-in XML
    // as shipped, its assembly in SMTP\bin), sends the working XAP through the SMTP stand-in.
    [Collection("APPDATA")]
    public class SmtpPluginTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "smtp023_" + Guid.NewGuid().ToString("N"));
        readonly string m_oldAppData = Environment.GetEnvironmentVariable("APPDATA");
        readonly SmtpServer.Server m_server;

        // The host's side of the wizard: state items, the working XAP, the destination, the delivery result.
        class Host : RealProxy
        {
            public readonly Dictionary<string, object> State = new Dictionary<string, object>();
            public AvailablePlugin Destination;
            public string Xap;
            public Host() : base(typeof(IDeliveryPluginHost)) { }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object ret = null;
                switch (call.MethodName)
                {
                    case "GetStateItem": State.TryGetValue((string)call.Args[0], out ret); break;
                    case "SetValue": State[(string)call.Args[0]] = call.Args[1]; break;
                    case "GetHostPath": ret = Xap; break;
                    case "get_DestinationPlugin": ret = Destination; break;
                    case "set_CurrentPluginController": case "DiscardAllPanels": break;
                    default: throw new NotSupportedException(call.MethodName);
                }
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        public SmtpPluginTests()
        {
            m_server = new SmtpServer.Server(0, Path.Combine(m_dir, "out"));
            m_server.Start();
            Environment.SetEnvironmentVariable("APPDATA", m_dir);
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
        public void TheStockSmtpPlugin_SendsTheReportToTheSmtpServer()
        {
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(shipped, "023_eldefenMercuryDeliveryPluginStoc", "Plugins")))
                shipped = Path.GetDirectoryName(shipped);
            shipped = Path.Combine(shipped, "023_eldefenMercuryDeliveryPluginStoc", "Plugins");
            string plugins = Path.Combine(m_dir, "program");
            Directory.CreateDirectory(Path.Combine(plugins, "SMTP", "bin"));
            // the SMTP account's password, encrypted with the delivery's process GUID
            string guid = Guid.NewGuid().ToString();
            File.WriteAllText(Path.Combine(plugins, "AvailablePlugins.xml"), File.ReadAllText(Path.Combine(shipped, "AvailablePlugins.xml"))
                .Replace("encPassword=\"\"", "encPassword=\"" + corelib::eldefen.Mercury.DeliveryPlugin.CoreLibrary.EncryptionUtility.Encrypt(guid, "s3cret") + "\""));
            File.Copy(Path.Combine(shipped, "SMTP", "eldefen.Mercury.DeliveryPlugin.StockPages.xml"), Path.Combine(plugins, "SMTP", "eldefen.Mercury.DeliveryPlugin.StockPages.xml"));
            File.Copy(typeof(stockpages::eldefen.Mercury.DeliveryPlugin.StockPages.ErrorsAndOmissionsPage).Assembly.Location,
                Path.Combine(plugins, "SMTP", "bin", "eldefen.Mercury.DeliveryPlugin.StockPages.dll"));

            var host = new Host { Xap = Path.Combine(m_dir, "report.xap") };
            File.WriteAllText(host.Xap, "XAP OF 12 ELM STREET");
            host.Destination = AvailablePluginConfiguration.Load(Path.Combine(plugins, "AvailablePlugins.xml")).GetDestinationPlugins().Single();
            host.State[DeliveryPluginStateKeys.DeliveryInitiateReturn] = new DeliveryInitiateReturn { GUID = guid };
            host.State[DeliveryPluginStateKeys.SmtpDeliveryData] = new SmtpDeliveryData
            {
                YourEmailAddress = "appraiser@office.test", DestinationEmailAddress = "client@lender.test",
                Subject = "Report 12 Elm Street", Body = "The report is attached."
            };

            using (var controller = new DeliveryPluginController((IDeliveryPluginHost)host.GetTransparentProxy(), host.Destination,
                PluginConfiguration.FromAvailablePlugin(host.Destination)))
            {
                controller.DestinationPluginController.PerformSend();
            }

            Assert.True(host.State.ContainsKey(DeliveryReturnFlags.DELIVERED), string.Join(", ", host.State.Values));
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(m_dir, "out")).Single());
            Assert.Contains("X-Envelope-To: client@lender.test", mail);
            Assert.Contains("Subject: Report 12 Elm Street", mail);
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("XAP OF 12 ELM STREET")), mail);
        }
    }
}
