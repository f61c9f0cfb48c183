using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Where a program keeps what it writes at run time (its Logs folder): the settings folder,
    /// ending in a separator so file names can be appended.
    /// </summary>
    public static class Util
    {
        public static string GetResourcePath()
        {
            return CommonSettings.SettingsRoot + Path.DirectorySeparatorChar;
        }
    }
}
