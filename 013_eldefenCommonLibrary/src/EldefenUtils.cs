using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace eldefen.Common.Library
{
    /// <summary>Path, file list and event helpers of the package installer (037's Packages).</summary>
    public static class EldefenUtils
    {
        /// <summary>The parts joined into one path; empty parts are left out.</summary>
        public static string BuildPath(params string[] astrParts)
        {
            return astrParts.Where(p => !String.IsNullOrEmpty(p)).Aggregate("", (path, part) => path.Length == 0 ? part : Path.Combine(path, part));
        }

        /// <summary>Makes the folder and those above it that are missing.</summary>
        public static void CreatePath(string strPath)
        {
            Directory.CreateDirectory(strPath);
        }

        /// <summary>The files of the first list whose names the second list does not hold.</summary>
        public static IEnumerable<string> GetDiff(string[] astrFiles, string[] astrExcluded)
        {
            var excluded = new HashSet<string>(astrExcluded.Select(Path.GetFileName), StringComparer.OrdinalIgnoreCase);
            return astrFiles.Where(f => !excluded.Contains(Path.GetFileName(f))).ToList();
        }

        /// <summary>Raises the event on each handler; a handler that throws does not stop the others.</summary>
        public static void RunEventHandlerSafe<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs e) where TEventArgs : EventArgs
        {
            if (handler == null)
                return;
            foreach (EventHandler<TEventArgs> one in handler.GetInvocationList())
            {
                try
                {
                    one(sender, e);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("Event handler failed: " + ex.Message);
                }
            }
        }
    }

    public static class Utils
    {
        /// <summary>The number the text holds; the default when it holds none.</summary>
        public static int ParseInt(string strValue, int nDefault)
        {
            int n;
            return Int32.TryParse(strValue, out n) ? n : nDefault;
        }
    }

    /// <summary>Where the running program is installed: its packages are kept below it.</summary>
    public static class InstallHelper
    {
        private static string s_strInstallPath;

        /// <summary>The program's folder unless set.</summary>
        public static string InstallPath
        {
            get { return s_strInstallPath ?? AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
            set { s_strInstallPath = value; }
        }
    }

    public partial class EldefenSettings
    {
        /// <summary>The settings folder (CommonSettings.SettingsRoot).</summary>
        public static string SettingsPath
        {
            get { return CommonSettings.SettingsRoot; }
        }
    }
}
