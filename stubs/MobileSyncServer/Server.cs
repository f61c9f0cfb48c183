// Stand-in for the MobileSync web service (mobilesync.asmx), which cannot be had here. It listens on
// 127.0.0.1 and answers the SOAP 1.1 literal calls of the MobileSync proxy on its data file
// (pairings.xml in the data folder): RequestPairing gives a device a new six-digit code,
// PairWithDevice turns a pending code into a pairing with a new GUID (an unknown code is refused),
// ValidPairing tells whether a GUID is a live pairing, and BreakPairing ends one (an unknown GUID is
// refused). Error codes: 0 done, 1 unknown code or GUID. The file sync calls are not served.
// Usage: MobileSyncServer <port> [dataFolder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace MobileSyncServer
{
    public class Server : IDisposable
    {
        const string Ns = "http://tempuri.org/";

        readonly HttpListener m_listener = new HttpListener();
        readonly string m_dataFile;
        readonly object m_lock = new object();
        readonly Random m_random = new Random();

        /// <summary>The data folder shipped beside the server (MobileSyncServerData).</summary>
        public static string SeedDataDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "MobileSyncServerData"); }
        }

        public Server(int port, string dataDir)
        {
            m_dataFile = Path.Combine(dataDir, "pairings.xml");
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port { get; private set; }
        public string MobileSyncUrl { get { return "http://127.0.0.1:" + Port + "/mobilesync/mobilesync.asmx"; } }

        static void Main(string[] args)
        {
            var server = new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : SeedDataDirectory);
            server.Start();
            Console.WriteLine("MobileSyncServer listening on " + server.MobileSyncUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "MobileSyncServer" }.Start();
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
            var args = call.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            // The operation is taken from the name of the body's first element, and the SOAPAction
            // header is never read, whereas an ASP.NET web service routes a SOAP call by its
            // SOAPAction header by default.
            string op = call.Name.LocalName;

            Dictionary<string, string> result;
            lock (m_lock)
                result = Answer(op, args);
            Console.WriteLine(op + "(" + string.Join(", ", args.Values) + ") -> " + string.Join(", ", result.Select(r => r.Key + "=" + r.Value)));

            var sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement(op + "Response", Ns);
                w.WriteStartElement(op + "Result", Ns);
                foreach (var field in result)
                    w.WriteElementString(field.Key, Ns, field.Value);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            WriteXml(ctx, sb.ToString(), 200);
        }

        Dictionary<string, string> Answer(string op, Dictionary<string, string> args)
        {
            XDocument data = XDocument.Load(m_dataFile);
            var result = new Dictionary<string, string>();
            string guid;
            args.TryGetValue("PairingGUID", out guid);
            XElement pairing = data.Root.Elements("Pairing").FirstOrDefault(p => guid != null && (string)p.Attribute("GUID") == guid);
            switch (op)
            {
                case "RequestPairing":
                    {
                        string code;
                        do code = m_random.Next(100000, 1000000).ToString();
                        while (data.Root.Elements("Request").Any(r => (string)r.Attribute("Code") == code));
                        data.Root.Add(new XElement("Request", new XAttribute("Code", code), new XAttribute("Device", "device")));
                        result["ErrorCode"] = "0";
                        result["Code"] = code;
                        break;
                    }
                case "PairWithDevice":
                    {
                        XElement pending = data.Root.Elements("Request").FirstOrDefault(r => (string)r.Attribute("Code") == args["Code"]);
                        if (pending == null)
                        {
                            result["ErrorCode"] = "1";
                            result["PairingGUID"] = "";
                            return result;
                        }
                        guid = Guid.NewGuid().ToString();
                        pending.ReplaceWith(new XElement("Pairing", new XAttribute("GUID", guid), pending.Attribute("Code"), pending.Attribute("Device"),
                            new XAttribute("CustomerNumber", args["CustomerNumber"]), new XAttribute("Paired", DateTime.Now.ToString("s"))));
                        result["ErrorCode"] = "0";
                        result["PairingGUID"] = guid;
                        break;
                    }
                case "ValidPairing":
                    result["ValidPairingID"] = pairing != null ? "0" : "1";
                    return result;
                case "BreakPairing":
                    if (pairing == null)
                    {
                        result["ErrorCode"] = "1";
                        return result;
                    }
                    pairing.Remove();
                    result["ErrorCode"] = "0";
                    break;
                default:
                    throw new NotSupportedException(op + " is not served by the MobileSync stand-in.");
            }
            data.Save(m_dataFile);
            return result;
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
