using System;
using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Path and argument helpers of the WinTOTAL tools.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Joins a folder and the names below it into one path.
        /// </summary>
        public static string AppendPath(string strPath, params string[] strParts)
        {
            foreach (string strPart in strParts)
            {
                strPath = Path.Combine(strPath ?? string.Empty, strPart);
            }
            return strPath;
        }

        /// <summary>
        /// True when the text is a number.
        /// </summary>
        public static bool IsNumeric(string strValue)
        {
            double d;
            return double.TryParse(strValue, out d);
        }

        /// <summary>
        /// The folder that holds the suite's shared INI files (eldefen.ini, alaredun.ini).
        /// </summary>
        public static string alaWinDir()
        {
            return CommonSettings.SettingsRoot;
        }
    }
}
