// Stand-in for the suite's sign-in and identity web services, which cannot be had: PassportPublic
// (PassportPublic.asmx, Authenticate: a customer account signs in with its user name and password) and
// SureDocsIdentity (SureDocsIdentity.asmx, IdentityExists: a signed-in account checks a person's name,
// date of birth, last four SSN digits and ZIP code). It listens on 127.0.0.1, answers the SOAP 1.1
// literal calls on the accounts and people in identity.xml of its data folder, and writes each confirmed
// check, with the transaction id it gave, to checks.log there. Any other call is answered with a fault.
// Usage: IdentityServer <port> [dataFolder]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace IdentityServer
{
    public class Server : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        readonly string m_dataDir;
        readonly object m_lock = new object();
        Thread m_thread;

        /// <summary>The data folder shipped beside the server (IdentityServerData).</summary>
        public static string SeedDataDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "IdentityServerData"); }
        }

        public Server(int port, string dataDir)
        {
            m_dataDir = dataDir;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener.Prefixes.Add(BaseUrl);
        }

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

        static void Main(string[] args)
        {
            var server = new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : SeedDataDirectory);
            server.Start();
            Console.WriteLine("IdentityServer listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "IdentityServer" };
            m_thread.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception ex) { WriteFault(ctx, ex.Message); }
                try { ctx.Response.Close(); } catch (Exception) { }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            XDocument request = XDocument.Load(ctx.Request.InputStream);
            XElement call = request.Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
            string op = call.Name.LocalName;
            string ns = call.Name.NamespaceName;
            Func<string, string> arg = name => (string)call.Elements().FirstOrDefault(e => e.Name.LocalName == name) ?? "";

            XElement result;
            lock (m_lock)
            {
                XElement data = XDocument.Load(Path.Combine(m_dataDir, "identity.xml")).Root;
                if (op == "Authenticate")
                    result = Authenticate(data, arg("szUserName"), arg("szPassword"));
                else if (op == "IdentityExists")
                    result = new XElement("r", IdentityExists(data, arg("nPassportID"), arg("szFirstName"), arg("szLastName"),
                                                              arg("dtBirthDate"), arg("szSSNLast4"), arg("szZip")));
                else
                    throw new InvalidOperationException("Unknown operation " + op);
            }

            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace x = ns;
            var response = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap.NamespaceName),
                new XElement(soap + "Body",
                    new XElement(x + (op + "Response"),
                        new XElement(x + (op + "Result"), result.Elements().Select(e => new XElement(x + e.Name.LocalName, e.Value)), result.HasElements ? null : result.Value))));
            WriteXml(ctx, response.ToString(SaveOptions.DisableFormatting), 200);
        }

        /// <summary>A PassportReturn: success with the account's passport id and name, or the reason it failed.</summary>
        static XElement Authenticate(XElement data, string user, string password)
        {
            XElement account = data.Element("accounts").Elements("account")
                .FirstOrDefault(a => string.Equals((string)a.Attribute("user"), user, StringComparison.OrdinalIgnoreCase));
            bool ok = account != null && (string)account.Attribute("password") == password;
            return new XElement("r",
                new XElement("Success", ok ? "true" : "false"),
                new XElement("PassportID", ok ? (string)account.Attribute("passportId") : "0"),
                new XElement("ParentPassportID", "0"),
                new XElement("CustomerNumber", ok ? (string)account.Attribute("customer") : "0"),
                new XElement("FullName", ok ? (string)account.Attribute("name") : ""),
                new XElement("ErrorMessage", ok ? "" : account == null ? "Unknown user name." : "Wrong password."));
        }

        /// <summary>
        /// A new transaction id when the passport id is a signed-in account's and the person matches
        /// one of the people; an empty string otherwise.
        /// </summary>
        string IdentityExists(XElement data, string passportId, string first, string last, string birth, string ssn4, string zip)
        {
            bool account = data.Element("accounts").Elements("account").Any(a => (string)a.Attribute("passportId") == passportId);
            DateTime born = XmlConvert.ToDateTime(birth, XmlDateTimeSerializationMode.RoundtripKind).Date;
            bool person = data.Element("people").Elements("person").Any(p =>
                string.Equals((string)p.Attribute("first"), first.Trim(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals((string)p.Attribute("last"), last.Trim(), StringComparison.OrdinalIgnoreCase) &&
                DateTime.ParseExact((string)p.Attribute("birth"), "yyyy-MM-dd", CultureInfo.InvariantCulture) == born &&
                (string)p.Attribute("ssn4") == ssn4.Trim() &&
                (string)p.Attribute("zip") == zip.Trim());
            if (!account || !person)
                return "";
            string txn = "SID-" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
            File.AppendAllText(Path.Combine(m_dataDir, "checks.log"),
                string.Format(CultureInfo.InvariantCulture, "{0:u} {1} {2} {3} passport {4}{5}", DateTime.UtcNow, txn, first, last, passportId, Environment.NewLine));
            return txn;
        }

        static void WriteFault(HttpListenerContext ctx, string message)
        {
            string xml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                + System.Security.SecurityElement.Escape(message ?? "") + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
            try { WriteXml(ctx, xml, 500); } catch (Exception) { }
        }

        static void WriteXml(HttpListenerContext ctx, string xml, int status)
        {
            byte[] data = Encoding.UTF8.GetBytes(xml);
            ctx.Response.StatusCode = status;
            ctx.Response.KeepAlive = false;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
