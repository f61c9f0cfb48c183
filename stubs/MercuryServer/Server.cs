// Stand-in for the Mercury web services, which cannot be had here: MercuryDesktop (mercury.asmx: users,
// orders, licence agreement, contract check), DeliveryPlugins (deliveryplugins.asmx: plug-in list and
// packages), LegacyReviewScripts (review scripts run on a report) and eLog (Logging.asmx: log upload).
// It listens on 127.0.0.1, answers the SOAP 1.1 literal calls on the data in its data folder (users.xml,
// orders.xml, orderfiles/, vendorsoftware.xml, statuses.xml, eula.xml, plugins.xml, packages/<name>/, reviewscripts/<product>.xml, alerts/) and keeps
// what it is sent there (accepted.xml, elog.txt, order status changes with who made them in orders.xml). GET /packages/<name>.zip zips a package folder;
// GET /alerts/<file> returns an alert page; GET .../powerviews/users.aspx the Users power view's table of users. The review scripts' web folder: GET /reviewscripts/[beta/]IndividualFiles.xml
// lists each reviewscripts/[beta/]<product>.xml as an individual file update (<product>.fdb, served zipped as
// <product>.fdb.zip), and GET /reviewscripts/[beta/]<product>.fdb.zip zips it. The contract check always refuses.
// Usage: MercuryServer <port> [dataFolder]
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace MercuryServer
{
    public partial class Server : IDisposable
    {
        const string MercuryNs = "https://desktopsvc.example/mercurydesktop";
        const string PluginsNs = "https://svc.example/mercurydesktop";
        const string PluginTypesNs = "https://services.example/mercurydesktop";
        const string ReviewNs = "https://services.example/legacyreviewscripts";
        const string ELogNs = "http://tempuri.org/";

        readonly HttpListener m_listener = new HttpListener();
        readonly string m_dataDir;
        readonly object m_lock = new object();
        Thread m_thread;

        /// <summary>The data folder shipped beside the server (MercuryServerData).</summary>
        public static string SeedDataDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "MercuryServerData"); }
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
        public string MercuryUrl { get { return BaseUrl + "mercurydesktop/mercury.asmx"; } }
        public string DeliveryPluginsUrl { get { return BaseUrl + "mercurydesktop/deliveryplugins.asmx"; } }
        public string LegacyReviewScriptsUrl { get { return BaseUrl + "LegacyReviewScriptSvc/LegacyReviewScripts.asmx"; } }
        public string ELogUrl { get { return BaseUrl + "eLogSVC/Logging.asmx"; } }

        static void Main(string[] args)
        {
            var server = new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : SeedDataDirectory);
            server.Start();
            Console.WriteLine("MercuryServer listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "MercuryServer" };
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
            string path = ctx.Request.Url.AbsolutePath;
            // Only these GET routes are answered, and any other GET, including one for an .asmx
            // URL or its ?WSDL, gets a 404 with no body. An ASP.NET .asmx service, unless its
            // documentation protocol is turned off, answers such a GET with a help page or its
            // WSDL.
            if (ctx.Request.HttpMethod == "GET")
            {
                byte[] data = null;
                if (path.StartsWith("/packages/", StringComparison.OrdinalIgnoreCase))
                    data = ZipPackage(Path.GetFileNameWithoutExtension(path));
                else if (path.StartsWith("/reviewscripts/", StringComparison.OrdinalIgnoreCase))
                    data = ReviewScriptFile(path.Substring("/reviewscripts/".Length));
                else if (path.StartsWith("/alerts/", StringComparison.OrdinalIgnoreCase))
                {
                    string file = Path.Combine(m_dataDir, "alerts", Path.GetFileName(path));
                    if (File.Exists(file)) data = File.ReadAllBytes(file);
                }
                else if (path.EndsWith("/powerviews/users.aspx", StringComparison.OrdinalIgnoreCase))
                    data = Encoding.UTF8.GetBytes(UsersPage());
                if (data == null) { ctx.Response.StatusCode = 404; return; }
                ctx.Response.KeepAlive = false;
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                return;
            }

            // Every POST, whatever its path, is read as a SOAP envelope, and the call is picked by
            // the local name of the body's first element alone. The SOAPAction header is never
            // read, and any of the service URLs answers any operation. An .asmx service routes on
            // SOAPAction by default, and each endpoint serves only its own operations.
            XDocument request = XDocument.Load(ctx.Request.InputStream);
            XElement call = request.Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
            var args = call.Elements().ToDictionary(e => e.Name.LocalName, e => e);
            string op = call.Name.LocalName;
            string ns = call.Name.NamespaceName;

            var sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                // The Response and Result wrappers take the namespace of the request element,
                // whatever it is. An .asmx service always answers in the namespace its own service
                // declares.
                w.WriteStartElement(op + "Response", ns);
                w.WriteStartElement(op + "Result", ns);
                lock (m_lock)
                    Answer(op, args, w);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            WriteXml(ctx, sb.ToString(), 200);
        }

        static string Arg(Dictionary<string, XElement> args, string name)
        {
            XElement e;
            return args.TryGetValue(name, out e) ? e.Value : null;
        }

        void Answer(string op, Dictionary<string, XElement> args, XmlWriter w)
        {
            string user = Arg(args, "strUsername"), password = Arg(args, "strPassword");
            switch (op)
            {
                case "GetUser":
                case "GetUserNoCache":
                    {
                        XElement u = FindUser(user, password);
                        if (!Result(w, MercuryNs, u != null, "Invalid user name or password.")) return;
                        w.WriteStartElement("User", MercuryNs);
                        Field(w, MercuryNs, "UserName", (string)u.Attribute("username"));
                        Field(w, MercuryNs, "FirstName", (string)u.Attribute("firstName"));
                        Field(w, MercuryNs, "LastName", (string)u.Attribute("lastName"));
                        Field(w, MercuryNs, "FullName", (string)u.Attribute("firstName") + " " + (string)u.Attribute("lastName"));
                        Field(w, MercuryNs, "EmailAddress", (string)u.Attribute("email"));
                        Field(w, MercuryNs, "CompanyName", (string)u.Attribute("company"));
                        Field(w, MercuryNs, "PhoneNumber", (string)u.Attribute("phone"));
                        Field(w, MercuryNs, "CustomerNumber", (string)u.Attribute("customerNumber"));
                        Field(w, MercuryNs, "PassportID", (string)u.Attribute("passportId"));
                        Field(w, MercuryNs, "EntityID", (string)u.Attribute("entityId"));
                        Field(w, MercuryNs, "Authenticated", "true");
                        w.WriteEndElement();
                        return;
                    }
                case "GetOrderCountsAndDefaults":
                    {
                        if (!Result(w, MercuryNs, FindUser(user, password) != null, "Invalid user name or password.")) return;
                        var counts = new DataTable("OrderCounts");
                        counts.Columns.Add("Status", typeof(string));
                        counts.Columns.Add("OrderCount", typeof(int));
                        foreach (var g in OrdersOf(user).GroupBy(o => (string)o.Attribute("status")).OrderBy(g => g.Key))
                            counts.Rows.Add(g.Key, g.Count());
                        Table(w, MercuryNs, "OrderCounts", counts);
                        var defaults = new DataTable("Defaults");
                        defaults.Columns.Add("DefaultFromDate", typeof(string));
                        defaults.Columns.Add("DefaultPageSize", typeof(int));
                        defaults.Rows.Add(DateTime.Today.AddDays(-90).ToString("yyyy-MM-dd"), 50);
                        Table(w, MercuryNs, "Defaults", defaults);
                        return;
                    }
                case "GetOrders":
                case "GetOrdersWithOptionToShowAll":
                    {
                        if (!Result(w, MercuryNs, FindUser(user, password) != null, "Invalid user name or password.")) return;
                        DateTime from = ParseDate(Arg(args, "strFromDate"), DateTime.MinValue);
                        DateTime thru = ParseDate(Arg(args, "strThruDate"), DateTime.MaxValue);
                        // nSearchFieldID 1 matches the reference (tracking) file number; nFilterID 1 keeps open orders only.
                        string search = Arg(args, "nSearchFieldID") == "1" ? Arg(args, "strSearchFieldValue") ?? "" : null;
                        bool openOnly = Arg(args, "nFilterID") == "1";
                        var statuses = Statuses();
                        var orders = OrdersOf(user).Where(o => { DateTime d = ParseDate((string)o.Attribute("orderDate"), DateTime.MinValue); return d >= from.Date && d <= thru; })
                            .Where(o => search == null || string.Equals((string)o.Attribute("trackingNumber"), search, StringComparison.OrdinalIgnoreCase))
                            .Where(o => !openOnly || (string)statuses.FirstOrDefault(st => (string)st.Attribute("name") == (string)o.Attribute("status"))?.Attribute("open") != "false")
                            .OrderBy(o => (string)o.Attribute("orderDate")).ThenBy(o => (int)o.Attribute("productItemId")).ToList();
                        int total = orders.Count;
                        int pageSize = int.Parse(Arg(args, "nPageSize") ?? "0"), page = int.Parse(Arg(args, "nPageNumber") ?? "1");
                        if (pageSize > 0)
                            orders = orders.Skip(Math.Max(0, page - 1) * pageSize).Take(pageSize).ToList();
                        // The columns carry the names and types MercOrder (024) reads from an order row.
                        var table = new DataTable("Orders");
                        string[,] columns = { { "productItemId", "PRODUCTITEMID" }, { "loanId", "LOANID" }, { "trackingNumber", "TRACKINGNUMBER" }, { "status", "STATUSDESC" },
                            { "orderDate", "ORDERSTAMP" }, { "dueDate", "DUESTAMP" }, { "address", "ADDRESS1" }, { "city", "CITY" }, { "state", "STATE" }, { "zip", "ZIP" },
                            { "client", "CLIENTCOMPANY" }, { "product", "PRODUCTDESC" }, { "fee", "FEE" } };
                        for (int i = 0; i < columns.GetLength(0); i++)
                            table.Columns.Add(columns[i, 1], columns[i, 0] == "productItemId" || columns[i, 0] == "loanId" ? typeof(int) : columns[i, 0].EndsWith("Date") ? typeof(DateTime) : typeof(string));
                        table.Columns.Add("STATUSTYPEID", typeof(int));
                        table.Columns.Add("ARCHIVED", typeof(int));
                        // The order's id in the Mercury orders table (its product item here), the reports performed on it and its optional type (024's OrderType).
                        table.Columns.Add("ORDERID", typeof(string));
                        table.Columns.Add("REPORTSPERFORMED", typeof(string));
                        table.Columns.Add("ORDERTYPE", typeof(int));
                        table.Columns.Add("DELIVERYDATE", typeof(string));
                        // The order's file (served by DownloadDocument) and the vendor software it came from.
                        foreach (string c in new[] { "ORDERFILE", "VENDORNAME", "VENDORORDERDOCNUMBER" }) table.Columns.Add(c, typeof(string));
                        foreach (XElement o in orders)
                        {
                            DataRow row = table.NewRow();
                            for (int i = 0; i < columns.GetLength(0); i++)
                            {
                                string c = columns[i, 0], v = o.Attribute(c).Value;
                                row[columns[i, 1]] = c == "productItemId" || c == "loanId" ? int.Parse(v) : c.EndsWith("Date") ? ParseDate(v, DateTime.MinValue) : v;
                            }
                            row["STATUSTYPEID"] = (int?)statuses.FirstOrDefault(st => (string)st.Attribute("name") == (string)o.Attribute("status"))?.Attribute("id") ?? 0;
                            row["ARCHIVED"] = (int?)o.Attribute("archived") ?? 0;
                            row["ORDERID"] = (string)o.Attribute("productItemId");
                            row["REPORTSPERFORMED"] = (object)(string)o.Attribute("reportsPerformed") ?? DBNull.Value;
                            row["ORDERTYPE"] = (object)(int?)o.Attribute("orderType") ?? DBNull.Value;
                            row["DELIVERYDATE"] = (object)(string)o.Attribute("deliveryDate") ?? DBNull.Value;
                            row["ORDERFILE"] = (object)(string)o.Attribute("orderFile") ?? DBNull.Value;
                            row["VENDORNAME"] = (object)(string)o.Attribute("vendor") ?? DBNull.Value;
                            row["VENDORORDERDOCNUMBER"] = (object)(string)o.Attribute("vendorOrderDoc") ?? DBNull.Value;
                            table.Rows.Add(row);
                        }
                        Table(w, MercuryNs, "Orders", table);
                        Field(w, MercuryNs, "TotalRecords", total.ToString());
                        return;
                    }
                case "SetStatusWithInfo":
                case "SetStatusWithInfo_WithLoggingParams":
                    {
                        // Sets the order's status to the one of nStatusID and appends a history entry with the
                        // message; answers the status set, or -1 for an unknown user, order or status.
                        XElement status = Statuses().FirstOrDefault(st => (string)st.Attribute("id") == Arg(args, "nStatusID"));
                        string file = Path.Combine(m_dataDir, "orders.xml");
                        XElement all = XElement.Load(file);
                        XElement order = FindUser(user, password) == null ? null : all.Elements("order").FirstOrDefault(o =>
                            string.Equals((string)o.Attribute("username"), user, StringComparison.OrdinalIgnoreCase)
                            && (string)o.Attribute("productItemId") == Arg(args, "nProductItemID") && (string)o.Attribute("loanId") == Arg(args, "nLoanID"));
                        if (order == null || status == null) { w.WriteString("-1"); return; }
                        string from = (string)Statuses().FirstOrDefault(st => (string)st.Attribute("name") == (string)order.Attribute("status"))?.Attribute("id");
                        order.SetAttributeValue("status", (string)status.Attribute("name"));
                        order.Add(new XElement("history", new XAttribute("statusId", (string)status.Attribute("id")), new XAttribute("by", user), from == null ? null : new XAttribute("from", from),
                            new XAttribute("date", DateTime.Now.ToString("s")), Arg(args, "strMessage") ?? ""));
                        all.Save(file);
                        w.WriteString((string)status.Attribute("id"));
                        return;
                    }
                case "GetLicenseAgreement":
                    {
                        if (!Result(w, MercuryNs, FindUser(user, password) != null, "Invalid user name or password.")) return;
                        XElement eula = XElement.Load(Path.Combine(m_dataDir, "eula.xml"));
                        int latest = (int)eula.Attribute("version");
                        int agreed = AgreedVersion(user);
                        Field(w, MercuryNs, "LatestVersion", latest.ToString());
                        Field(w, MercuryNs, "LatestVersionAgreedTo", agreed.ToString());
                        if (agreed < latest || Arg(args, "bAlwaysIncludeContent") == "true")
                            Field(w, MercuryNs, "LicenseAgreement", eula.Element("text").Value);
                        return;
                    }
                case "AcceptLicenseAgreement":
                    {
                        int latest = (int)XElement.Load(Path.Combine(m_dataDir, "eula.xml")).Attribute("version");
                        int version = int.Parse(Arg(args, "nAcceptedVersion"));
                        bool ok = FindUser(user, password) != null && version == latest;
                        if (ok)
                        {
                            string file = Path.Combine(m_dataDir, "accepted.xml");
                            XElement accepted = File.Exists(file) ? XElement.Load(file) : new XElement("accepted");
                            accepted.Add(new XElement("acceptance", new XAttribute("username", user), new XAttribute("version", version), new XAttribute("date", DateTime.UtcNow.ToString("o"))));
                            accepted.Save(file);
                        }
                        Result(w, MercuryNs, ok, "The agreement was not accepted: unknown user or not the current version.");
                        return;
                    }
                case "VerifyContract":
                    Result(w, MercuryNs, false, "The contract could not be verified.");
                    Field(w, MercuryNs, "ContractValid", "false");
                    return;
                case "GetAvailablePlugins":
                case "GetAvailablePluginsVersioned":
                    {
                        if (!Result(w, PluginTypesNs, FindUser(user, password) != null, "Invalid user name or password.")) return;
                        int version = int.Parse(Arg(args, "Version") ?? "1");
                        XElement plugins = XElement.Load(Path.Combine(m_dataDir, "plugins.xml"));
                        var list = new XElement("plugins", plugins.Elements("plugin").Where(p => (int?)p.Attribute("minVersion") == null || (int)p.Attribute("minVersion") <= version));
                        Field(w, PluginTypesNs, "Xml", list.ToString(SaveOptions.DisableFormatting));
                        return;
                    }
                case "GetPluginPackage":
                case "GetPluginPackageVersioned":
                case "GetCoreLibraryPackage":
                case "GetCoreLibraryPackageVersioned":
                    {
                        string name = Arg(args, "strPackageName") ?? "CoreLibrary";
                        bool exists = Path.GetFileName(name) == name && Directory.Exists(Path.Combine(m_dataDir, "packages", name));
                        if (!Result(w, PluginTypesNs, FindUser(user, password) != null && exists, "No such package, or invalid user.")) return;
                        Field(w, PluginTypesNs, "Url", BaseUrl + "packages/" + name + ".zip");
                        return;
                    }
                case "RunLegacyReviewScript":
                case "RunLegacyReviewScriptWithOptions":
                    {
                        string script = Path.Combine(m_dataDir, "reviewscripts", Path.GetFileName(Arg(args, "strProductCode") ?? "") + ".xml");
                        if (!Result(w, ReviewNs, FindUser(user, password) != null && File.Exists(script), "No review script for the product, or invalid user.")) return;
                        var report = new XmlDocument();
                        report.LoadXml(Arg(args, "strReportXml"));
                        var results = new XElement("ReviewResults");
                        foreach (XElement rule in XElement.Load(script).Elements("rule"))
                        {
                            XmlNode node = report.SelectSingleNode((string)rule.Attribute("field"));
                            if (node == null || string.IsNullOrWhiteSpace(node.InnerText))
                                results.Add(new XElement("Result", new XAttribute("field", (string)rule.Attribute("field")), (string)rule.Attribute("message")));
                        }
                        Field(w, ReviewNs, "Passed", results.HasElements ? "false" : "true");
                        Field(w, ReviewNs, "ReviewResultsXml", results.ToString(SaveOptions.DisableFormatting));
                        return;
                    }
                case "UploadeLogs":
                    {
                        string[] lines = args["strData"].Elements().Select(e => e.Value).ToArray();
                        File.AppendAllLines(Path.Combine(m_dataDir, "elog.txt"), lines);
                        w.WriteString(lines.Length.ToString());
                        return;
                    }
                case "InserteLog":
                    {
                        string file = Path.Combine(m_dataDir, "elog.txt");
                        File.AppendAllLines(file, new[] { string.Join("\t", args.Values.Select(e => e.Value.Replace("\t", " ").Replace("\n", " "))) });
                        w.WriteString(File.ReadAllLines(file).Length.ToString());
                        return;
                    }
            }
            if (AnswerIntegration(op, args, w) || AnswerOrders(op, args, w)) return;
            throw new InvalidOperationException("Operation " + op + " is not served by this stand-in.");
        }

        /// <summary>The Users power view's page: a table of the users in users.xml (no passwords).</summary>
        string UsersPage()
        {
            var sb = new StringBuilder("<html><head><title>Users</title></head><body><table><tr><th>User name</th><th>Name</th><th>E-mail</th><th>Company</th><th>Phone</th></tr>");
            foreach (XElement u in XElement.Load(Path.Combine(m_dataDir, "users.xml")).Elements("user"))
                sb.Append("<tr>").Append(string.Concat(new[] { "username", "firstName", "email", "company", "phone" }.Select(a => "<td>" + SecurityElementEscape(a == "firstName"
                    ? (string)u.Attribute("firstName") + " " + (string)u.Attribute("lastName") : (string)u.Attribute(a)) + "</td>"))).Append("</tr>");
            return sb.Append("</table></body></html>").ToString();
        }

        XElement FindUser(string user, string password)
        {
            return XElement.Load(Path.Combine(m_dataDir, "users.xml")).Elements("user")
                .FirstOrDefault(u => string.Equals((string)u.Attribute("username"), user, StringComparison.OrdinalIgnoreCase) && (string)u.Attribute("password") == password);
        }

        IEnumerable<XElement> OrdersOf(string user)
        {
            return XElement.Load(Path.Combine(m_dataDir, "orders.xml")).Elements("order")
                .Where(o => string.Equals((string)o.Attribute("username"), user, StringComparison.OrdinalIgnoreCase));
        }

        List<XElement> Statuses()
        {
            return XElement.Load(Path.Combine(m_dataDir, "statuses.xml")).Elements("status").ToList();
        }

        int AgreedVersion(string user)
        {
            string file = Path.Combine(m_dataDir, "accepted.xml");
            if (!File.Exists(file)) return 0;
            return XElement.Load(file).Elements("acceptance").Where(a => string.Equals((string)a.Attribute("username"), user, StringComparison.OrdinalIgnoreCase))
                .Select(a => (int)a.Attribute("version")).DefaultIfEmpty(0).Max();
        }

        /// <summary>The review scripts' file list, or one script zipped as its .fdb.zip; null when there is none.</summary>
        byte[] ReviewScriptFile(string relative)
        {
            string folder = Path.Combine(m_dataDir, "reviewscripts");
            if (relative.StartsWith("beta/", StringComparison.OrdinalIgnoreCase))
            {
                folder = Path.Combine(folder, "beta");
                relative = relative.Substring("beta/".Length);
            }
            if (!Directory.Exists(folder) || relative.Contains("/")) return null;
            if (relative == "IndividualFiles.xml")
            {
                var files = new XElement("Files", Directory.GetFiles(folder, "*.xml").Select(f => Path.GetFileNameWithoutExtension(f)).OrderBy(n => n)
                    .Select(n => new XElement("File", new XAttribute("target", n + ".fdb"), new XAttribute("xml", n + ".fdb.zip"), new XAttribute("able", n + ".able.zip"))));
                return Encoding.UTF8.GetBytes(files.ToString());
            }
            if (!relative.EndsWith(".fdb.zip", StringComparison.OrdinalIgnoreCase)) return null;
            string script = Path.Combine(folder, relative.Substring(0, relative.Length - ".fdb.zip".Length) + ".xml");
            if (!File.Exists(script)) return null;
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    zip.CreateEntryFromFile(script, Path.GetFileName(script));
                return ms.ToArray();
            }
        }

        byte[] ZipPackage(string name)
        {
            string dir = Path.Combine(m_dataDir, "packages", name);
            if (Path.GetFileName(name) != name || !Directory.Exists(dir)) return null;
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                        zip.CreateEntryFromFile(file, file.Substring(dir.Length + 1).Replace('\\', '/'));
                return ms.ToArray();
            }
        }

        static DateTime ParseDate(string s, DateTime fallback)
        {
            DateTime d;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : fallback;
        }

        /// <summary>Writes Successful/ErrorMessage of a ReturnBase; returns the outcome.</summary>
        static bool Result(XmlWriter w, string ns, bool ok, string error)
        {
            Field(w, ns, "Successful", ok ? "true" : "false");
            if (!ok) Field(w, ns, "ErrorMessage", error);
            Field(w, ns, "TimeStamp", XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc));
            return ok;
        }

        static void Field(XmlWriter w, string ns, string name, string value)
        {
            if (value != null) w.WriteElementString(name, ns, value);
        }

        static void Table(XmlWriter w, string ns, string name, DataTable table)
        {
            w.WriteStartElement(name, ns);
            ((IXmlSerializable)table).WriteXml(w);
            w.WriteEndElement();
        }

        static void WriteFault(HttpListenerContext ctx, string message)
        {
            string xml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                + SecurityElementEscape(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
            try { WriteXml(ctx, xml, 500); } catch (Exception) { }
        }

        static string SecurityElementEscape(string s) { return System.Security.SecurityElement.Escape(s ?? ""); }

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
