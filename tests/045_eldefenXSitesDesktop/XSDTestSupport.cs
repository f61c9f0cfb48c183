using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace eldefen.Tests
{
    /// <summary>
    /// A temporary copy of the XSites stand-in server's data, served on a free port.
    /// </summary>
    internal sealed class XSitesServerFixture : IDisposable
    {
        public readonly string DataDir;
        public readonly XSitesServer.Server Server;

        public XSitesServerFixture()
        {
            UseWinFormsContext();
            DataDir = Path.Combine(Path.GetTempPath(), "xsd_srv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            foreach (string strFile in Directory.GetFiles(XSitesServer.Server.SeedDataDirectory))
                File.Copy(strFile, Path.Combine(DataDir, Path.GetFileName(strFile)));
            Server = new XSitesServer.Server(0, DataDir);
            Server.Start();
        }

        public void Dispose()
        {
            Server.Dispose();
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Background workers hand their results to this thread's message loop (pumped by PumpUntil),
        /// as under Application.Run. Mono's WindowsFormsSynchronizationContext posts to the one thread
        /// that first made it, and xunit runs tests on several, so each test gets a context of its own
        /// thread; xunit puts its own back after the test.
        /// </summary>
        public static void UseWinFormsContext()
        {
            SynchronizationContext.SetSynchronizationContext(new ThreadContext());
        }

        private sealed class ThreadContext : SynchronizationContext
        {
            private readonly Control m_oControl = new Control();

            public ThreadContext()
            {
                m_oControl.CreateControl();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                m_oControl.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                m_oControl.Invoke(d, state);
            }
        }

        /// <summary>
        /// Pumps the message loop until bDone or the timeout; false on timeout.
        /// </summary>
        public static bool PumpUntil(Func<bool> bDone, int nMilliseconds)
        {
            DateTime dtEnd = DateTime.Now.AddMilliseconds(nMilliseconds);
            while (!bDone())
            {
                if (DateTime.Now > dtEnd)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }
    }
}
