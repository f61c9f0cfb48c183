// Stand-in for the suite's update web site: an HTTP listener on 127.0.0.1 serving the update
// packages held in a folder (<folder>/<App>/<App>_<build>.zip), with the list of them
// (<App>/xUpdates.xml) built from the packages found there at each request.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace eldefen.Tests
{
	public sealed class IcuUpdateServer : IDisposable
	{
		private readonly HttpListener m_listener = new HttpListener();
		private readonly string m_strRoot;
		/// <summary>
		/// Incremented on the serving thread with Interlocked and read from the test thread through
		/// Requests.
		/// </summary>
		private int m_nRequests;

		public IcuUpdateServer(string strRoot)
		{
			m_strRoot = strRoot;
			// Binding port 0 lets the system choose a free port, which is read back, then released
			// so HttpListener can take it.
			TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
			tcp.Start();
			int nPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
			tcp.Stop();
			Url = "http://127.0.0.1:" + nPort + "/";
			m_listener.Prefixes.Add(Url);
			m_listener.Start();
			// A background thread does not keep the test process alive if Dispose is never
			// reached.
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string Url { get; private set; }

		public int Requests { get { return m_nRequests; } }

		private void Serve()
		{
			while (m_listener.IsListening)
			{
				HttpListenerContext ctx;
				// GetContext throws once Dispose closes the listener; returning here ends the
				// serving thread.
				try { ctx = m_listener.GetContext(); }
				catch (Exception) { return; }
				Interlocked.Increment(ref m_nRequests);
				// "/DaVinci/DaVinci_5.zip" splits into "DaVinci" and "DaVinci_5.zip"; any path
				// that is not exactly two segments gets 404.
				string[] astrPath = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
				byte[] abBody = null;
				// The list is rebuilt on every request, so packages published after start-up still
				// appear.
				if (astrPath.Length == 2 && astrPath[1] == "xUpdates.xml")
					abBody = Encoding.UTF8.GetBytes(List(astrPath[0]).ToString());
				else if (astrPath.Length == 2 && File.Exists(Path.Combine(m_strRoot, astrPath[0], astrPath[1])))
					abBody = File.ReadAllBytes(Path.Combine(m_strRoot, astrPath[0], astrPath[1]));
				ctx.Response.StatusCode = abBody == null ? 404 : 200;
				if (abBody != null)
					ctx.Response.OutputStream.Write(abBody, 0, abBody.Length);
				ctx.Response.Close();
			}
		}

		private XDocument List(string strApp)
		{
			string strDir = Path.Combine(m_strRoot, strApp);
			var updates = Directory.Exists(strDir) ? Directory.GetFiles(strDir, strApp + "_*.zip") : new string[0];
			// For DaVinci_5.zip the Substring skips "DaVinci_" and leaves "5", which gives No="5"
			// and Description "Build 5".
			return new XDocument(new XElement("xUpdates", updates.Select(f => new XElement("Update",
				new XAttribute("No", Path.GetFileNameWithoutExtension(f).Substring(strApp.Length + 1)),
				new XAttribute("File", Path.GetFileName(f)),
				new XAttribute("Type", "Files"),
				new XAttribute("Description", "Build " + Path.GetFileNameWithoutExtension(f).Substring(strApp.Length + 1)),
				new XAttribute("Beta", "0")))));
		}

		public void Dispose()
		{
			m_listener.Close();
		}
	}
}
