/*
 * Provides two disposable fixtures for the library tests. CoreSettingsFolder creates a unique
 * temporary folder and redirects the static settings root and log path into it. Tests that use it
 * therefore share one xUnit collection, so that they never overwrite each other's paths.
 * CoreHttpServer starts an HttpListener on a loopback port and serves requests one at a time on a
 * background thread. Each reply uses the status and body returned by a handler, and the server
 * counts the requests it receives.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using eldefen.Common.Library;

namespace eldefen.Tests
{
    /// <summary>A fresh settings folder per test class; SettingsRoot points at it.</summary>
    public sealed class CoreSettingsFolder : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "core013_" + Guid.NewGuid().ToString("N"));

        public CoreSettingsFolder()
        {
            Directory.CreateDirectory(Root);
            // These are static assignments: later settings and log calls use this folder until
            // another instance replaces them.
            CommonSettings.SettingsRoot = Root;
            Logging.LogFilePath = Path.Combine(Root, "test.log");
        }

        public void Dispose()
        {
            // IOException is swallowed so that a file still in use does not fail the test during
            // cleanup.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>HTTP listener on 127.0.0.1 (free port) answering every request with the given handler.</summary>
    public sealed class CoreHttpServer : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        public readonly int Port;
        /// <summary>
        /// A public field, so Interlocked can increment it by reference from the listener thread.
        /// </summary>
        public int Requests;

        public CoreHttpServer(Func<HttpListenerRequest, Tuple<int, string>> handler)
        {
            // Binding to port 0 lets the operating system pick a free port. The probe is stopped
            // so the HttpListener can take that port.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            m_listener.Start();
            new Thread(() =>
            {
                while (m_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // After Dispose closes the listener, GetContext throws and the catch ends the
                    // thread.
                    try { ctx = m_listener.GetContext(); } catch (Exception) { return; }
                    Interlocked.Increment(ref Requests);
                    Tuple<int, string> reply = handler(ctx.Request);
                    // A null body is sent as empty. The length is set before writing, so the
                    // response carries a Content-Length.
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(reply.Item2 ?? "");
                    ctx.Response.StatusCode = reply.Item1;
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Returns a port that was free a moment ago and now has no listener, so connections to it
        /// are refused.
        /// </summary>
        public static int ClosedPort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }
}
