// Stand-in for the upload services (DTUPLOADORDEREX.DLL, XSITEUPLOAD2.DLL) that HttpDelivery and
// XSitesHttpDelivery post a delivery to, which cannot be had here. It listens on 127.0.0.1 and takes
// multipart/form-data POSTs: each upload goes to a folder <n> of the output folder, its form fields in
// fields.txt (name=value a line, with the SOAPAction header) and each file part under its name. It
// answers <UPLOADRESPONSE><ACKNOWLEDGMENT> naming the files it kept; a post with no file part gets
// <UPLOADRESPONSE><ERROR> instead.
// Usage: UploadServer <port> <outputFolder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace UploadServer
{
    public sealed class Server : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private int m_nUploads;

        public string OutputFolder { get; private set; }
        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        public Server(int nPort, string strOutputFolder)
        {
            OutputFolder = strOutputFolder;
            Directory.CreateDirectory(strOutputFolder);
            Port = nPort != 0 ? nPort : FreePort();
            m_listener.Prefixes.Add(Url);
        }

        private static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return nPort;
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception ex)
                {
                    // The client may be gone already; then there is no one to answer.
                    try
                    {
                        context.Response.StatusCode = 500;
                        Answer(context, "<UPLOADRESPONSE><ERROR>" + SecurityElement.Escape(ex.Message) + "</ERROR></UPLOADRESPONSE>");
                    }
                    catch (Exception) { }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string strType = request.ContentType ?? "";
            int nBoundary = strType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (request.HttpMethod != "POST" || nBoundary < 0)
            {
                context.Response.StatusCode = 400;
                Answer(context, "<UPLOADRESPONSE><ERROR>multipart/form-data POST expected</ERROR></UPLOADRESPONSE>");
                return;
            }
            byte[] body;
            using (MemoryStream memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            string strFolder = Path.Combine(OutputFolder, Interlocked.Increment(ref m_nUploads).ToString());
            Directory.CreateDirectory(strFolder);
            StringBuilder fields = new StringBuilder("SOAPAction=" + request.Headers["SOAPAction"] + "\n");
            List<string> files = new List<string>();
            foreach (byte[] part in Split(body, Encoding.ASCII.GetBytes("--" + strType.Substring(nBoundary + 9).Trim('"'))))
            {
                int nHeaderEnd = IndexOf(part, Encoding.ASCII.GetBytes("\r\n\r\n"), 0);
                if (nHeaderEnd < 0)
                    continue;
                string strHeaders = Encoding.ASCII.GetString(part, 0, nHeaderEnd);
                int nStart = nHeaderEnd + 4, nLength = part.Length - nStart;
                if (nLength >= 2 && part[part.Length - 2] == '\r' && part[part.Length - 1] == '\n')
                    nLength -= 2;
                string strName = Attribute(strHeaders, "name"), strFileName = Attribute(strHeaders, "filename");
                if (strFileName != null)
                {
                    string strPath = Path.Combine(strFolder, Path.GetFileName(strFileName));
                    using (FileStream file = File.Create(strPath))
                        file.Write(part, nStart, nLength);
                    files.Add(Path.GetFileName(strFileName));
                }
                else if (strName != null)
                    fields.Append(strName).Append('=').Append(Encoding.ASCII.GetString(part, nStart, nLength)).Append('\n');
            }
            File.WriteAllText(Path.Combine(strFolder, "fields.txt"), fields.ToString());
            Answer(context, files.Count == 0
                ? "<UPLOADRESPONSE><ERROR>no file was posted</ERROR></UPLOADRESPONSE>"
                : "<UPLOADRESPONSE><ACKNOWLEDGMENT>" + SecurityElement.Escape(String.Join(",", files)) + "</ACKNOWLEDGMENT></UPLOADRESPONSE>");
        }

        private static string Attribute(string strHeaders, string strName)
        {
            string strKey = " " + strName + "=\"";
            int n = strHeaders.IndexOf(strKey, StringComparison.OrdinalIgnoreCase);
            if (n < 0)
                strKey = ";" + strName + "=\"";
            n = strHeaders.IndexOf(strKey, StringComparison.OrdinalIgnoreCase);
            if (n < 0)
                return null;
            int nStart = n + strKey.Length, nEnd = strHeaders.IndexOf('"', nStart);
            return nEnd < 0 ? null : strHeaders.Substring(nStart, nEnd - nStart);
        }

        private static IEnumerable<byte[]> Split(byte[] body, byte[] boundary)
        {
            int nPos = IndexOf(body, boundary, 0);
            while (nPos >= 0)
            {
                int nStart = nPos + boundary.Length;
                if (nStart + 1 < body.Length && body[nStart] == '-' && body[nStart + 1] == '-')
                    yield break;
                if (nStart + 1 < body.Length && body[nStart] == '\r' && body[nStart + 1] == '\n')
                    nStart += 2;
                int nNext = IndexOf(body, boundary, nStart);
                int nEnd = nNext < 0 ? body.Length : nNext;
                byte[] part = new byte[nEnd - nStart];
                Array.Copy(body, nStart, part, 0, part.Length);
                yield return part;
                nPos = nNext;
            }
        }

        private static int IndexOf(byte[] data, byte[] pattern, int nFrom)
        {
            for (int i = nFrom; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        private static void Answer(HttpListenerContext context, string strXml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(strXml);
            context.Response.ContentType = "text/xml";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: UploadServer <port> <outputFolder>");
                return;
            }
            Server server = new Server(Int32.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("Upload stand-in on " + server.Url + ", writing to " + server.OutputFolder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
