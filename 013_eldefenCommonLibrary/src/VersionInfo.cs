/*
 * Reports facts about the running environment: the name and version parts of whichever assembly
 * calls into VersionInfo, the operating system version, and the motherboard product name. The two
 * hardware classes build their WMI searchers once in a static constructor and rerun the query on
 * every property read, returning "Unknown" when no value comes back.
 */
using System;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    public class VersionInfo
    {
        /// <summary>
        /// GetCallingAssembly resolves to the assembly whose method invoked this one, so each
        /// member here reports the caller's name or version rather than this library's.
        /// </summary>
        public static string Description()
        {
            return System.Reflection.Assembly.GetCallingAssembly().GetName().Name;
        }

        public static string FullVersion()
        {
            return System.Reflection.Assembly.GetCallingAssembly().GetName().Version.ToString();
        }

        public static int Major()
        {
            return System.Reflection.Assembly.GetCallingAssembly().GetName().Version.Major;
        }

        public static int Minor()
        {
            return System.Reflection.Assembly.GetCallingAssembly().GetName().Version.Minor;
        }

        public static int Revision()
        {
            return System.Reflection.Assembly.GetCallingAssembly().GetName().Version.Revision;
        }

        public static int Build()
        {
            return System.Reflection.Assembly.GetCallingAssembly().GetName().Version.Build;
        }
    }
    public static class OperatingSystemInfo
    {
        /// <summary>
        /// Each read runs the query again; no instance, or a null Version value, gives "Unknown".
        /// </summary>
        public static string Version => osSearcher.Get().Cast<ManagementObject>().Select(versionSelector).FirstOrDefault()?.ToString() ?? "Unknown";

        private static readonly ManagementObjectSearcher osSearcher;

        private static readonly Func<ManagementObject, object> versionSelector;

        static object GetVersion(ManagementObject x)
        {
            return x["Version"];
        }

        static OperatingSystemInfo()
        {
            osSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
            versionSelector = GetVersion;
        }
    }
    public static class MotherboardInfo
    {
        /// <summary>
        /// Win32_MotherboardDevice is queried only when the baseboard query yields no object or a
        /// null Product, and "Unknown" is the last fallback.
        /// </summary>
        public static string Product => baseboardSearcher.Get().Cast<ManagementObject>().Select(x => x["Product"]).FirstOrDefault()?.ToString() ?? motherboardSearcher.Get().Cast<ManagementObject>().Select(x => x["Product"]).FirstOrDefault()?.ToString() ?? "Unknown";

        private static readonly ManagementObjectSearcher baseboardSearcher;

        private static readonly ManagementObjectSearcher motherboardSearcher;

        static MotherboardInfo()
        {
            baseboardSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            motherboardSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_MotherboardDevice");
        }
    }
}
