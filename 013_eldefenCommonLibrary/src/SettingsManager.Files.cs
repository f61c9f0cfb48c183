using System.IO;

namespace eldefen.Common.Library
{
    public partial class SettingsManager
    {
        /// <summary>
        /// Lifts the restrictions a file brought in from a web server carries: the read-only
        /// attribute and, on Windows, the zone mark (Zone.Identifier stream) that blocks it.
        /// 0 when the file is free to use, 1 when it does not exist or cannot be changed.
        /// </summary>
        public int DerestrictFile(string strFile)
        {
            try
            {
                if (!File.Exists(strFile))
                    return 1;

                FileAttributes attributes = File.GetAttributes(strFile);
                if ((attributes & FileAttributes.ReadOnly) != 0)
                    File.SetAttributes(strFile, attributes & ~FileAttributes.ReadOnly);

                if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
                    Win32.DeleteFile(strFile + ":Zone.Identifier");

                return 0;
            }
            catch (IOException)
            {
                return 1;
            }
            catch (System.UnauthorizedAccessException)
            {
                return 1;
            }
        }

        private static class Win32
        {
            [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
            internal static extern bool DeleteFile(string lpFileName);
        }
    }
}
