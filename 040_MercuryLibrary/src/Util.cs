using System;
using System.IO;

namespace Mercury.Library
{
    /// <summary>
    /// The Mercury programs' data folder (%APPDATA%\Eldefen\Mercury, where 043's deliveries read mercury.xml) and
    /// the files in it.
    /// </summary>
    public static class Util
    {
        public static string MercuryDataPath
        {
            get
            {
                string strAppData = Environment.GetEnvironmentVariable("APPDATA");
                if (String.IsNullOrEmpty(strAppData))
                    strAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(strAppData, "Eldefen", "Mercury");
            }
        }

        /// <summary>The path of a file (a name or a relative path, either separator) in the Mercury data folder.</summary>
        public static string GetMercuryDataFilePath(string strRelativePath)
        {
            return Path.Combine(MercuryDataPath, strRelativePath.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
        }
    }
}
