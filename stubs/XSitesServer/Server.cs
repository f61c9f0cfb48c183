// Stand-in for the XSites desktop services, which cannot be had here: the company portal page (GET /portal/<company>), Account (Login,
// CreateFreeTrial), Chat (HasLicense, GetAWSPages; its web chat server in WebChat.cs), Dashboard and LoanApp (DashboardLoanApp.cs), ProductMessages (GetMessages, GetMessage) and the XSite
// users request service (POST /users: create-contact, update-contact, get-contact-groups).
// It listens on 127.0.0.1, answers the SOAP 1.1 literal calls on the accounts and messages in its
// data folder (accounts.xml, messages.xml) and keeps the contacts it is sent (contacts.xml).
// Billing stays in force: no account is paid for a trial or a chat licence, so CreateFreeTrial and
// HasLicense always answer unpaid.
// Usage: XSitesServer <port> [dataFolder]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace XSitesServer
{
    public partial class Server : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        readonly string m_dataDir;
        readonly object m_lock = new object();
        Thread m_thread;

        public static string SeedDataDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "XSitesServerData"); }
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
        public string Site { get { return "127.0.0.1:" + Port; } }
        public string ProductMessagesUrl { get { return BaseUrl + "ProductMessagesSVC/ProductMessagesSVC.asmx"; } }
        public string UsersUrl { get { return BaseUrl + "users"; } }

        /// <summary>Contacts held by the users request service (contacts.xml).</summary>
        public XElement Contacts { get { lock (m_lock) return new XElement(LoadContacts()); } }

        static void Main(string[] args)
        {
            var server = new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : SeedDataDirectory);
            server.Start();
            Console.WriteLine("XSitesServer listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "XSitesServer" };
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
                // One at a time would keep a visitor's page waiting behind the web chat request it answers.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try { Handle(ctx); }
                    catch (Exception ex) { WriteFault(ctx, ex.Message); }
                    try { ctx.Response.Close(); } catch (Exception) { }
                });
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.Url.AbsolutePath.Equals("/users", StringComparison.OrdinalIgnoreCase))
            {
                // The contact travels as a whole XML document inside <xml>, declaration included.
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                XElement req = XElement.Parse(System.Text.RegularExpressions.Regex.Replace(body, @"<\?xml[^?]*\?>", ""));
                string answer;
                lock (m_lock)
                    answer = UsersRequest((string)req.Attribute("action"), req);
                WriteXml(ctx, answer, 200);
                return;
            }

            if (ctx.Request.Url.AbsolutePath.Equals("/webchat", StringComparison.OrdinalIgnoreCase))
            {
                WriteXml(ctx, WebChat(ctx.Request), 200);
                return;
            }

            if (ctx.Request.Url.AbsolutePath.StartsWith("/portal/", StringComparison.OrdinalIgnoreCase))
            {
                // The company's portal page (Dashboard's order pages): asked with the user's login (Basic), it holds
                // a new secure key for the company's account.
                string auth = ctx.Request.Headers["Authorization"] ?? "";
                string[] login = auth.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2) : null;
                XElement a;
                lock (m_lock)
                    a = login == null || login.Length < 2 ? null : FindAccount(login[0], login[1]);
                if (a == null || (string)a.Attribute("company") != Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.Substring(8)))
                {
                    ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"portal\"");
                    WriteXml(ctx, "<html/>", 401);
                    return;
                }
                WriteXml(ctx, "<html><body><script>var SECURE_KEY=\"" + Guid.NewGuid().ToString("N") + "\";</script></body></html>", 200);
                return;
            }

            if (ctx.Request.Url.AbsolutePath.Equals("/api_xml/GetCurrentVersion.cfm", StringComparison.OrdinalIgnoreCase))
            {
                // The product page the Chat plug-in reads its licence level from (form post,
                // Product=Chat): the product codes and price. Billing stays in force: no account
                // has paid, so the answer holds no licence element.
                var form = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd().Split('&')
                    .Select(kv => kv.Split(new[] { '=' }, 2)).Where(kv => kv.Length == 2)
                    .ToDictionary(kv => Uri.UnescapeDataString(kv[0]), kv => Uri.UnescapeDataString(kv[1].Replace('+', ' ')));
                string product;
                form.TryGetValue("Product", out product);
                bool known = product == "Chat";
                WriteXml(ctx, new XElement("response", new XElement("results",
                    new XElement("successful", known ? "true" : "false"),
                    known ? new XElement("live_product_code", "XSDCHAT") : null,
                    known ? new XElement("demo_product_code", "XSDCHATDEMO") : null,
                    known ? new XElement("price", new XElement("monthly", "12.95")) : null)).ToString(SaveOptions.DisableFormatting), 200);
                return;
            }

            XDocument request = XDocument.Load(ctx.Request.InputStream);
            XElement call = request.Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
            var args = call.Elements().ToDictionary(e => e.Name.LocalName, e => (string)e);
            string op = call.Name.LocalName;
            XNamespace ns = call.Name.Namespace;

            bool success;
            string error, data;
            lock (m_lock)
                Answer(op, args, out success, out error, out data);

            bool productMessages = ns.NamespaceName.IndexOf("ProductMessages", StringComparison.OrdinalIgnoreCase) >= 0;
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var result = new XElement(ns + (op + "Result"),
                new XElement(ns + "Success", success ? "true" : "false"),
                error == null ? null : new XElement(ns + "Error", error),
                data == null ? null : new XElement(ns + (productMessages ? "XML" : "Data"), data));
            var envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", new XElement(ns + (op + "Response"), result)));
            WriteXml(ctx, envelope.ToString(SaveOptions.DisableFormatting), 200);
        }

        XElement Accounts() { return XElement.Load(Path.Combine(m_dataDir, "accounts.xml")); }

        XElement FindAccount(string user, string password)
        {
            return Accounts().Elements("account").FirstOrDefault(a => (string)a.Attribute("user") == user && (string)a.Attribute("password") == password);
        }

        void Answer(string op, Dictionary<string, string> args, out bool success, out string error, out string data)
        {
            success = false; error = null; data = null;
            switch (op)
            {
                case "Login":
                    {
                        XElement a = FindAccount(args["UserName"], args["Password"]);
                        if (a == null) { error = "Invalid user name or password."; return; }
                        var user = new XElement("user",
                            new XElement("passportid", (string)a.Attribute("passportid")),
                            new XElement("parentpassportid", (string)a.Attribute("parentpassportid")),
                            new XElement("customernumber", (string)a.Attribute("customernumber")),
                            new XElement("hascertmail", (string)a.Attribute("hascertmail")),
                            new XElement("firstname", (string)a.Attribute("firstname")),
                            new XElement("lastname", (string)a.Attribute("lastname")),
                            new XElement("email", (string)a.Attribute("email")),
                            new XElement("company", (string)a.Attribute("company")),
                            new XElement("account", new XElement("id", (string)a.Attribute("accountid")), new XElement("level", (string)a.Attribute("level"))),
                            new XElement("sites", a.Elements("site").Select(s => new XElement("site",
                                new XElement("id", (string)s.Attribute("id")), new XElement("domain", (string)s.Attribute("domain")),
                                new XElement("name", (string)s.Attribute("name")), new XElement("type", (string)s.Attribute("type")),
                                new XElement("expires", (string)s.Attribute("expires"))))));
                        success = true;
                        data = user.ToString(SaveOptions.DisableFormatting);
                        return;
                    }
                case "CreateFreeTrial":
                case "HasLicense":
                    // Billing: no payment is on file for any account, so a trial or licence is refused.
                    error = FindAccount(args["UserName"], args["Password"]) == null
                        ? "Invalid user name or password."
                        : "No payment on file for this account.";
                    return;
                case "GetAWSPages":
                    {
                        // The pages of the account's XSites that a chat can send a visitor to.
                        XElement a = FindAccount(args["UserName"], args["Password"]);
                        if (a == null) { error = "Invalid user name or password."; return; }
                        success = true;
                        data = new XElement("pages", a.Elements("page").Select(p => new XElement("page",
                            new XElement("id", (string)p.Attribute("id")), new XElement("name", (string)p.Attribute("name")),
                            new XElement("url", (string)p.Attribute("url")), new XElement("file", (string)p.Attribute("file"))))).ToString(SaveOptions.DisableFormatting);
                        return;
                    }
                case "GetMessages":
                case "GetMessage":
                    success = true;
                    data = Messages(op, XElement.Parse(args["Data"]));
                    return;
                case "GetData":
                case "GetLoanApplications":
                case "GetLoanCalyx":
                case "LoadCalyx":
                case "GetStatus":
                case "UpdateStatus":
                case "ReplaceStatus":
                case "CheckIncompleteStatus":
                    {
                        XElement a = FindAccount(args["UserName"], args["Password"]);
                        if (a == null) { error = "Invalid user name or password."; return; }
                        data = op == "GetData" ? Dashboard((string)a.Attribute("user"), XElement.Parse(args["Data"]))
                            : LoanApp(op, (string)a.Attribute("user"), args["Data"]);
                        if (op == "UpdateStatus" || op == "ReplaceStatus")
                            data = null; // these answer success alone
                        success = true;
                        return;
                    }
                default:
                    error = "Unknown operation " + op;
                    return;
            }
        }

        /// <summary>
        /// The messages for the post: for GetMessages those of the product whose display type
        /// matches and that the client has not reported handled; for GetMessage the one asked for.
        /// </summary>
        string Messages(string op, XElement post)
        {
            XElement p = post.Element("eldefenMessagePost") ?? post;
            var handled = new HashSet<string>(((string)p.Element("Handled") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            IEnumerable<XElement> all = XElement.Load(Path.Combine(m_dataDir, "messages.xml")).Elements("message");
            // A display-once message the passport has handled is kept in handled.xml and not sent to it again.
            string passport = (string)p.Element("PassportID"), handledFile = Path.Combine(m_dataDir, "handled.xml");
            XElement seen = File.Exists(handledFile) ? XElement.Load(handledFile) : new XElement("handled");
            foreach (XElement m in all.Where(m => (string)m.Attribute("displayonce") == "1" && handled.Contains((string)m.Attribute("id"))
                && !seen.Elements("message").Any(h => (string)h.Attribute("id") == (string)m.Attribute("id") && (string)h.Attribute("passport") == passport)))
                seen.Add(new XElement("message", new XAttribute("id", (string)m.Attribute("id")), new XAttribute("passport", passport)));
            seen.Save(handledFile);
            handled.UnionWith(seen.Elements("message").Where(h => (string)h.Attribute("passport") == passport).Select(h => (string)h.Attribute("id")));
            if (op == "GetMessage")
                all = all.Where(m => (string)m.Attribute("id") == (string)p.Element("ProductMessageID"));
            else
            {
                int displayType = (int)p.Element("DisplayType");
                all = all.Where(m => (string)m.Attribute("product") == (string)p.Element("PassProductID")
                    && ((int)m.Attribute("displaytype") & displayType) != 0
                    && !handled.Contains((string)m.Attribute("id")));
            }
            var set = new XElement("NewDataSet", all.Select(m => new XElement("Table",
                new XElement("ProductMessageID", (string)m.Attribute("id")),
                new XElement("ProductMessageTypeID", (string)m.Attribute("type")),
                new XElement("MessageTitle", (string)m.Attribute("title")),
                new XElement("MessageTextENC", (string)m.Attribute("text")),
                new XElement("DisplayOnce", (string)m.Attribute("displayonce")),
                new XElement("PreventLoad", (string)m.Attribute("preventload")),
                new XElement("Position", (string)m.Attribute("position")),
                new XElement("MessagePage", (string)m.Attribute("page")),
                new XElement("WindowSize", (string)m.Attribute("windowsize")),
                new XElement("CloseButton", (string)m.Attribute("closebutton")),
                new XElement("DisplayType", (string)m.Attribute("displaytype")),
                new XElement("MessageStart", (string)m.Attribute("start")),
                new XElement("MessageEnd", (string)m.Attribute("end")))));
            return new XElement("Data", new XElement("eldefenMessageResponse", set)).ToString(SaveOptions.DisableFormatting);
        }

        XElement LoadContacts()
        {
            string file = Path.Combine(m_dataDir, "contacts.xml");
            return File.Exists(file) ? XElement.Load(file) : new XElement("contacts");
        }

        /// <summary>
        /// The users request service: the request names the member (mid) and its login (the
        /// user's, or with groupcert 1 the group's); contacts are created, updated by cid, and
        /// the published contact groups listed.
        /// </summary>
        string UsersRequest(string action, XElement req)
        {
            string mid = (string)req.Element("mid");
            bool group = (string)req.Element("groupcert") == "1";
            XElement account = Accounts().Elements("account").FirstOrDefault(a => (string)a.Attribute("mid") == mid
                && (string)a.Attribute(group ? "groupuser" : "user") == (string)req.Element("username")
                && (string)a.Attribute(group ? "grouppassword" : "password") == (string)req.Element("password"));
            if (account == null)
                return Error("Access denied for member " + mid + ".");

            XElement contacts = LoadContacts();
            switch (action)
            {
                case "create-contact":
                    {
                        int cid = contacts.Elements("contact").Select(c => (int)c.Attribute("cid")).DefaultIfEmpty(0).Max() + 1;
                        XElement contact = new XElement(req.Element("xml").Element("contact"));
                        contact.SetAttributeValue("cid", cid);
                        contact.SetAttributeValue("mid", mid);
                        contact.SetAttributeValue("groupid", (string)req.Element("groupid"));
                        contact.SetAttributeValue("public", (string)req.Element("public") ?? "0");
                        contacts.Add(contact);
                        SaveContacts(contacts);
                        return Row("cid", cid.ToString(CultureInfo.InvariantCulture));
                    }
                case "update-contact":
                    {
                        string cid = (string)req.Element("cid");
                        XElement old = contacts.Elements("contact").FirstOrDefault(c => (string)c.Attribute("cid") == cid && (string)c.Attribute("mid") == mid);
                        if (old == null)
                            return Error("No contact " + cid + ".");
                        XElement contact = new XElement(req.Element("xml").Element("contact"));
                        foreach (XAttribute attr in old.Attributes())
                            contact.SetAttributeValue(attr.Name, attr.Value);
                        old.ReplaceWith(contact);
                        SaveContacts(contacts);
                        return Row("cid", cid);
                    }
                case "get-contact-groups":
                    return new XElement("response", account.Elements("group")
                        .Where(g => (string)req.Element("published") != "1" || (string)g.Attribute("published") == "1")
                        .Select(g => new XElement("row", new XElement("groupid", (string)g.Attribute("id")), new XElement("name", (string)g.Attribute("name")))))
                        .ToString(SaveOptions.DisableFormatting);
                default:
                    return Error("Unknown action " + action + ".");
            }
        }

        void SaveContacts(XElement contacts)
        {
            contacts.Save(Path.Combine(m_dataDir, "contacts.xml"));
        }

        static string Row(string name, string value)
        {
            return new XElement("response", new XElement("row", new XElement(name, value))).ToString(SaveOptions.DisableFormatting);
        }

        static string Error(string message)
        {
            return new XElement("response", new XElement("error", message)).ToString(SaveOptions.DisableFormatting);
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
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
