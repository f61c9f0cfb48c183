using System;
using System.IO;
using System.Linq;
using System.Net;
using eldefen.Common.Library;
using ICSharpCode.SharpZipLib.Zip;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>Unpacks a downloaded package (a zip) in the folder it was downloaded to, with SharpZipLib.</summary>
    public static class UnzipProcess
    {
        /// <summary>Extracts strFileName of the folder into the folder, then removes the archive.</summary>
        public static void Unzip(string strFolder, string strFileName)
        {
            string strArchive = EldefenUtils.BuildPath(strFolder, strFileName);
            new FastZip().ExtractZip(strArchive, strFolder, null);
            File.Delete(strArchive);
        }
    }

    /// <summary>The folders updates are downloaded to before they are installed (below the temporary folder).</summary>
    public static class TemporaryDirectory
    {
        private static readonly string s_strBasePath = Path.Combine(Path.GetTempPath(), "MercuryUpdates");

        public static string CoreUpdatePath
        {
            get { return Path.Combine(s_strBasePath, "CoreLibrary"); }
        }

        public static string PluginUpdatePath
        {
            get { return Path.Combine(s_strBasePath, "Plugin"); }
        }

        /// <summary>Makes the update folder when it is missing.</summary>
        public static void CheckInitialized()
        {
            Directory.CreateDirectory(s_strBasePath);
        }
    }

    /// <summary>Progress of a download: its size and the bytes received so far.</summary>
    public class TransferEventArgs : EventArgs
    {
        public int TransferSize { get; set; }
        public int TransferredBytes { get; set; }
    }

    /// <summary>
    /// The update of a plug-in that a PackageUpdateProcess hands on (DownloadPluginUpdate): the
    /// plug-in's package (&lt;PackageName&gt;.zip from its UpdateURL) is downloaded to the plug-in
    /// update folder, unpacked and installed (PackageInstaller.InstallDeliveryPluginPackage);
    /// then the process's installers run. One update runs at a time: an update started while one
    /// runs (the installers' own) is not started again. A plug-in that needs a newer Mercury
    /// Desktop than the running one is refused.
    /// </summary>
    public static class UpdateStatusModule
    {
        private static readonly object s_lock = new object();
        private static bool s_bRunning;

        public static void StartUpdate(Delegate[] installers, string strRequiredMercuryDesktopUpdate, string strPluginUpdate)
        {
            PackageUpdateProcess process = installers.Select(d => d.Target).OfType<PackageUpdateProcess>().FirstOrDefault();
            if (process == null)
                throw new ArgumentException("The update's installers belong to no plug-in update process.", "installers");

            int nRequired = Utils.ParseInt(strRequiredMercuryDesktopUpdate, 0);
            if (nRequired > Mercury.Library.ApplicationIdentity.BuildNumber)
                throw new PackageException(String.Format("The plug-in update {0} needs Mercury Desktop update {1} (this is {2}).",
                    strPluginUpdate, nRequired, Mercury.Library.ApplicationIdentity.BuildNumber));

            lock (s_lock)
            {
                if (s_bRunning)
                    return;
                s_bRunning = true;
            }
            try
            {
                string strPackagePath = TemporaryDirectory.PluginUpdatePath;
                string strFileName = process.Plugin.PackageName + ".zip";
                using (WebClient inet = new WebClient())
                {
                    inet.BaseAddress = process.Plugin.UpdateURL;
                    inet.DownloadFile(strFileName, EldefenUtils.BuildPath(strPackagePath, strFileName));
                }
                UnzipProcess.Unzip(strPackagePath, strFileName);
                PackageInstaller.InstallDeliveryPluginPackage(strPackagePath, process.Plugin.PackageName);

                foreach (Delegate installer in installers)
                    installer.DynamicInvoke(strPluginUpdate);
            }
            finally
            {
                lock (s_lock)
                    s_bRunning = false;
            }
        }
    }
}
