using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace eldefen.Tests
{
    /// <summary>
    /// Starts the Mercury stand-in server on a free 127.0.0.1 port over a fresh copy of its data and
    /// points Mercury.Library's web service URL settings at it.
    /// </summary>
    public sealed class MercuryStandIn : IDisposable
    {
        public MercuryServer.Server Server { get; private set; }
        public string DataDir { get; private set; }

        public MercuryStandIn()
        {
            DataDir = Path.Combine(Path.GetTempPath(), "merc040_" + Guid.NewGuid().ToString("N"));
            Copy(MercuryServer.Server.SeedDataDirectory, DataDir);
            Server = new MercuryServer.Server(0, DataDir);
            Server.Start();
            var settings = global::Mercury.Library.Properties.Settings.Default;
            settings["eldefen_Mercury_Library_MercuryDesktopSvc_Mercury"] = Server.MercuryUrl;
            settings["eldefen_Mercury_Library_DeliveryPluginSvc_DeliveryPlugins"] = Server.DeliveryPluginsUrl;
            settings["eldefen_Mercury_Library_LegacyReviewScriptSvc_LegacyReviewScripts"] = Server.LegacyReviewScriptsUrl;
            settings["eldefen_Mercury_Library_eLogSvc_Logging"] = Server.ELogUrl;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        public void Dispose()
        {
            Server.Dispose();
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Runs a body that shows a modal form on an STA thread; onShown gets the first open form of
        /// type T (from a timer inside the modal loop) and should close it. Bounded by 20 s.
        /// </summary>
        public static TResult RunModal<T, TResult>(Func<TResult> body, Action<T> onShown) where T : Form
        {
            TResult result = default(TResult);
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f is T && f.Visible) { timer.Stop(); onShown((T)f); return; }
                };
                timer.Start();
                try { result = body(); } catch (Exception ex) { error = ex; }
                timer.Dispose();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(20000)) throw new TimeoutException("modal form was not closed");
            if (error != null) throw new Exception("modal body failed", error);
            return result;
        }
    }
}
