/*
 * Serves pages from a free loopback port so the network tests can fetch, post and read time stamps
 * without leaving the machine. The constructor picks the port, starts the listener and hands
 * requests to a background loop. Tests register pages through Pages or Page before issuing
 * requests, then read Queries, LastMethod and LastBody afterwards. Requests are handled one at a
 * time, and Dispose stops the listener, which ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace eldefen.Tests
{
    /// <summary>
    /// Stand-in web server on 127.0.0.1 for the 013 network tests: answers GET/HEAD with the page
    /// registered for a path (404 otherwise) and keeps the body and query of every request.
    /// </summary>
    internal sealed class NetServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly Thread m_thread;
        /// <summary>
        /// Keyed by absolute path with its leading slash, e.g. "/files/data.bin"; registering the
        /// same path again replaces the bytes.
        /// </summary>
        public readonly Dictionary<string, byte[]> Pages = new Dictionary<string, byte[]>();
        /// <summary>
        /// Raw query of each request in arrival order, including the leading '?', or an empty
        /// string when there is none; the serve thread appends under a lock on the list.
        /// </summary>
        public readonly List<string> Queries = new List<string>();
        public byte[] LastBody;
        public string LastMethod;
        /// <summary>
        /// Sent as the Last-Modified header on every response, formatted with "R" (RFC 1123).
        /// </summary>
        public DateTime LastModified = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc);
        public string BaseUrl { get; }

        public NetServer()
        {
            // Binding to port 0 lets the OS choose a free port, and stopping the probe straight
            // away leaves that port for HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end in a slash, and tests append relative paths such as
            // "files/data.bin" to this.
            BaseUrl = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(BaseUrl);
            m_listener.Start();
            // A background thread lets the test host exit even while the loop is blocked in
            // GetContext.
            m_thread = new Thread(Serve) { IsBackground = true };
            m_thread.Start();
        }

        public void Page(string path, string text)
        {
            Pages[path] = Encoding.UTF8.GetBytes(text);
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose stops and closes the listener; returning here
                // ends the thread.
                try { context = m_listener.GetContext(); }
                catch (Exception) { return; }
                var request = context.Request;
                lock (Queries) Queries.Add(request.Url.Query);
                LastMethod = request.HttpMethod;
                using (var body = new MemoryStream())
                {
                    // The body is always drained but kept only for POST, so LastBody holds the
                    // most recent POST body.
                    request.InputStream.CopyTo(body);
                    if (request.HttpMethod == "POST")
                        LastBody = body.ToArray();
                }
                var response = context.Response;
                byte[] page;
                // POST skips the page lookup and echoes the byte count, e.g. a 16-byte body gives
                // "received 16"; other methods look up the path and fall back to 404.
                if (request.HttpMethod == "POST")
                    page = Encoding.UTF8.GetBytes("received " + LastBody.Length);
                else if (!Pages.TryGetValue(request.Url.AbsolutePath, out page))
                {
                    response.StatusCode = 404;
                    page = Encoding.UTF8.GetBytes("not found");
                }
                response.Headers["Last-Modified"] = LastModified.ToString("R");
                response.ContentLength64 = page.Length;
                // HEAD gets the same headers and Content-Length as GET, but no body.
                if (request.HttpMethod != "HEAD")
                    response.OutputStream.Write(page, 0, page.Length);
                response.Close();
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
            m_listener.Close();
        }
    }
}
