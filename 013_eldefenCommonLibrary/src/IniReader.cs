using System;
using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Typed reads from an INI file. A file name without a folder is looked for in the common settings folder.
    /// </summary>
    public static class IniReader
    {
        public static string ReadString(string strFile, string strSection, string strKey, string strDefault)
        {
            return INIFile.GetEntry(strSection, strKey, strDefault, Resolve(strFile));
        }

        public static bool ReadBoolean(string strFile, string strSection, string strKey, bool bDefault)
        {
            string value = ReadString(strFile, strSection, strKey, null);
            if (value == null) return bDefault;
            bool b;
            if (bool.TryParse(value, out b)) return b;
            int n;
            if (int.TryParse(value, out n)) return n != 0;
            return bDefault;
        }

        static string Resolve(string strFile)
        {
            return Path.IsPathRooted(strFile) ? strFile : Path.Combine(CommonSettings.SettingsRoot, strFile);
        }
    }
}
