using System;
using System.IO;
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
