// Stand-in for the DataCourier upload web service, which cannot be had here. It listens on 127.0.0.1,
// takes the SOAP calls InitiateUpload, SendFileChunk and FinalizeUpload, puts the chunks of an upload
// together into the file it was sent (<out>/<guid>.xap, with <guid>.txt holding the delivery details) and
// answers with retUploadXAP (iRet 0, or iRet 1 and szError). A GET returns the file of that name from the
// served folder (UADStyleSheets.fdb), and the service page (*.asmx) answers a ping.
// Usage: DataCourierServer <port> <outFolder> [servedFolder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace DataCourierServer
{
    public class Server
    {
        const string Ns = "http://tempuri.org/DataCourier";
        readonly HttpListener m_listener = new HttpListener();
        readonly string m_outDir, m_servedDir;
        readonly Dictionary<string, string> m_uploads = new Dictionary<string, string>();

        public Server(int port, string outDir, string servedDir)
        {
            m_outDir = outDir;
            m_servedDir = servedDir;
            Directory.CreateDirectory(outDir);
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        static void Main(string[] args)
        {
            Server server = new Server(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : args[1]);
            server.Run();
        }

        public void Run()
        {
            m_listener.Start();
            Console.WriteLine("DataCourierServer listening on " + string.Join(" ", m_listener.Prefixes));
            while (true)
            {
                HttpListenerContext ctx = m_listener.GetContext();
                try { Handle(ctx); }
                catch (Exception ex) { Console.WriteLine(ex); ctx.Response.StatusCode = 500; }
                ctx.Response.Close();
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "GET")
            {
                string file = Path.Combine(m_servedDir, Path.GetFileName(ctx.Request.Url.AbsolutePath));
                // The service page answers the redundancy check's ping.
                byte[] data = file.EndsWith(".asmx") ? Encoding.UTF8.GetBytes("DataCourierSvc") : File.Exists(file) ? File.ReadAllBytes(file) : null;
                if (data == null) { ctx.Response.StatusCode = 404; return; }
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(ctx.Request.InputStream);
            XmlElement call = (XmlElement)doc.DocumentElement.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            string error = Call(call.LocalName, name => call[name, Ns] == null ? null : call[name, Ns].InnerText);
            Console.WriteLine(call.LocalName + (error == null ? " ok" : " failed: " + error));
            string reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + call.LocalName + "Response xmlns=\"" + Ns + "\"><" + call.LocalName + "Result><iRet>" + (error == null ? 0 : 1) + "</iRet><szError>"
                + System.Security.SecurityElement.Escape(error ?? "") + "</szError></" + call.LocalName + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>";
            byte[] body = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>Does the work of one call; returns null on success or the error text.</summary>
        public string Call(string method, Func<string, string> arg)
        {
            lock (m_uploads)
            {
                switch (method)
                {
                    case "InitiateUpload":
                        string guid = arg("szUploadGuid");
                        string part = Path.Combine(m_outDir, guid + ".part");
                        File.WriteAllBytes(part, new byte[0]);
                        File.WriteAllText(Path.Combine(m_outDir, guid + ".txt"),
                            "Customer: " + arg("dwCustomerNumber") + "\nFrom: " + arg("szFrom") + "\nTo: " + arg("szTo") + "\nSubject: " + arg("szSubject") + "\n\n" + arg("szBody") + "\n");
                        m_uploads[guid] = part;
                        return null;
                    case "SendFileChunk":
                        if (!m_uploads.TryGetValue(arg("guidUpload"), out part)) return "Unknown upload " + arg("guidUpload");
                        byte[] chunk = Convert.FromBase64String(arg("bChunk") ?? "");
                        using (FileStream fs = new FileStream(part, FileMode.Append)) fs.Write(chunk, 0, chunk.Length);
                        return null;
                    case "FinalizeUpload":
                        guid = arg("guidUpload");
                        if (!m_uploads.TryGetValue(guid, out part)) return "Unknown upload " + guid;
                        string xap = Path.Combine(m_outDir, guid + ".xap");
                        if (File.Exists(xap)) File.Delete(xap);
                        File.Move(part, xap);
                        m_uploads.Remove(guid);
                        return null;
                    default:
                        return "Unknown method " + method;
                }
            }
        }
    }
}
