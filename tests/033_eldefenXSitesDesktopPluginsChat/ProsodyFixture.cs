/*
 * Starts a private Prosody XMPP server for one test and tears it down again. The constructor
 * reserves a loopback port and writes a Lua config and data folder under a fresh temp directory.
 * It then registers each user and password pair with prosodyctl and launches prosody. It polls
 * Listening until a client stream gets a features reply, and throws after 20 seconds or if the
 * process exits. Client logs a SoapBox session in at that port for the other side of a
 * conversation. Dispose kills the server and deletes the temp directory, so the fixture belongs in
 * a using block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace eldefen.Tests
{
    /// <summary>
    /// A Prosody XMPP server (Debian's prosody package) of the test's own: plain TCP on a free
    /// 127.0.0.1 port, hosts "localhost" and "jabber", with the given accounts.
    /// </summary>
    internal sealed class ProsodyFixture : IDisposable
    {
        /// <summary>
        /// Loopback port for client-to-server connections. It is written into c2s_ports, probed by
        /// Listening and passed by callers to Client.
        /// </summary>
        public readonly int Port;
        private readonly string m_strDir;
        private readonly Process m_oProsody;

        public ProsodyFixture(params string[] astrUserPassword)
        {
            // Binding port 0 makes the OS choose a free port. The listener is stopped straight
            // away so that prosody can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // A GUID-named directory gives each fixture its own config, pidfile, error log and
            // account data, so repeated runs share nothing.
            m_strDir = Path.Combine(Path.GetTempPath(), "xmpp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(m_strDir, "data"));
            string strConfig = Path.Combine(m_strDir, "prosody.cfg.lua");
            // Plain TCP with unencrypted PLAIN auth and internal_plain storage means test clients
            // need no TLS. Server-to-server, TLS, admin shell and HTTP are switched off, and only
            // errors are logged, to prosody.err. The trailing empty string ends the file with a
            // newline.
            File.WriteAllText(strConfig, string.Join("\n",
                "run_as_root = true",
                "daemonize = false",
                "pidfile = \"" + Path.Combine(m_strDir, "prosody.pid") + "\"",
                "data_path = \"" + Path.Combine(m_strDir, "data") + "\"",
                "interfaces = { \"127.0.0.1\" }",
                "c2s_ports = { " + Port + " }",
                "s2s_ports = { }",
                "c2s_require_encryption = false",
                "allow_unencrypted_plain_auth = true",
                "authentication = \"internal_plain\"",
                "modules_enabled = { \"roster\"; \"saslauth\"; \"disco\"; \"posix\" }",
                "modules_disabled = { \"s2s\"; \"tls\"; \"admin_shell\"; \"http\" }",
                "log = { error = \"" + Path.Combine(m_strDir, "prosody.err") + "\" }",
                "VirtualHost \"localhost\"", "VirtualHost \"jabber\"", ""));

            // A user is "name" (on localhost) or "name@jabber" (034's ChatManager's host).
            for (int i = 0; i + 1 < astrUserPassword.Length; i += 2)
                Run("prosodyctl", "--config " + strConfig + " register " + astrUserPassword[i].Replace("@", " ") + (astrUserPassword[i].Contains("@") ? " " : " localhost ") + astrUserPassword[i + 1]).WaitForExit(20000);

            // Registration has already run, each call waited on for up to 20 s, before the server
            // process starts with the same config and data_path.
            m_oProsody = Run("prosody", "--config " + strConfig);
            // Polls every 100 ms for up to 20 s. A server process that exits early fails the
            // constructor at once instead of using up the whole wait.
            DateTime dtEnd = DateTime.Now.AddSeconds(20);
            while (!Listening())
            {
                if (DateTime.Now > dtEnd || m_oProsody.HasExited)
                    throw new InvalidOperationException("prosody did not start on port " + Port);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Starts the program directly, without a shell, with its standard output and error
        /// redirected to the returned Process.
        /// </summary>
        private static Process Run(string strFile, string strArgs)
        {
            return Process.Start(new ProcessStartInfo(strFile, strArgs) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        /// <summary>True once the server answers a client stream with its features.</summary>
        private bool Listening()
        {
            // A bare TCP connect does not count as ready: the server must answer the opening
            // stream with its features. The search for "features" runs over the accumulated text,
            // so it also matches when the reply comes in several reads. A closed stream, a read
            // timeout or a refused connection all return false.
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, Port);
                    // Bounds each Read to 1 s, so a server that accepts but stays silent makes
                    // Read throw IOException instead of blocking the startup loop.
                    c.ReceiveTimeout = 1000;
                    NetworkStream s = c.GetStream();
                    // to='localhost' addresses one of the two virtual hosts written into the
                    // config.
                    byte[] header = Encoding.UTF8.GetBytes("<?xml version='1.0'?><stream:stream to='localhost' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
                    s.Write(header, 0, header.Length);
                    StringBuilder sb = new StringBuilder();
                    byte[] buf = new byte[4096];
                    while (sb.ToString().IndexOf("features", StringComparison.Ordinal) < 0)
                    {
                        int n = s.Read(buf, 0, buf.Length);
                        if (n <= 0)
                            return false;
                        sb.Append(Encoding.UTF8.GetString(buf, 0, n));
                    }
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>A client of the test's own (the XMPP stand-in's session), logged in at the server on 127.0.0.1:nPort.</summary>
        public static Coversant.SoapBox.Base.Session Client(int nPort, string strUser, string strPassword, string strResource, string strSaveFolder)
        {
            // Host and Port point the session at the fixture's loopback server, whatever domain
            // strUser carries.
            Coversant.SoapBox.Client.User oUser = new Coversant.SoapBox.Client.User();
            oUser.SetCredentials(strUser, strPassword);
            oUser.Host = "127.0.0.1";
            oUser.Port = nPort;
            oUser.Location = strResource;
            Coversant.SoapBox.Base.Session oSession = Coversant.SoapBox.Base.Session.GetSession(oUser);
            oSession.LastBytestreamSaveLocation = strSaveFolder;
            oSession.Connect();
            return oSession;
        }

        /// <summary>
        /// Kills the server only if it is still running, then waits up to 5 s for it to end so that
        /// its files are released. Deleting the temp directory ignores an IOException, which would
        /// leave the directory behind.
        /// </summary>
        public void Dispose()
        {
            if (!m_oProsody.HasExited)
                m_oProsody.Kill();
            m_oProsody.WaitForExit(5000);
            try { Directory.Delete(m_strDir, true); } catch (IOException) { }
        }
    }
}
