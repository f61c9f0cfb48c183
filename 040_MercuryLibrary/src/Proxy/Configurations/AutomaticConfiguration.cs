using System;
using System.Net;

namespace Mercury.Library.Proxy.Configurations
{

    /// <summary>
    /// A class containing configuration options for automatically configured proxy servers.
    /// </summary>
    public static class AutomaticConfiguration
    {
        /// <summary>
        /// Determines whether the system should automatically detect proxy settings.
        /// </summary>
        public static bool AutomaticallyDetectSettings
        {
            get
            {
                if (System.Net.WebRequest.DefaultWebProxy == null)
                    return false;
                return (ConnectionFlags() & 8) != 0;
            }
        }

        /// <summary>
        /// Determines whether the system should use an automatic configuration script (like PAC).
        /// </summary>
        public static bool UseAutomaticConfigurationScript
        {
            get
            {
                var proxy = System.Net.WebRequest.DefaultWebProxy;
                if (proxy == null)
                    return false;
                return (ConnectionFlags() & 4) != 0;
            }
        }

        /// <summary>
        /// A string value containing the address where pacfiles are stores.
        /// </summary>
        /// <remarks>
        /// The proxy should automatically try to locate the pacfile on its own.
        /// </remarks>
        public static string AutomaticConfigurationScriptAddress
        {
            get
            {
                if (System.Net.WebRequest.DefaultWebProxy == null)
                    return null;
                if ((ConnectionFlags() & 4) == 0)
                    return null;
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings"))
                    return key == null ? null : key.GetValue("AutoConfigURL") as string;
            }
        }

        /// <summary>
        /// The flags at byte 8 of the system's default connection settings (4: configuration script,
        /// 8: auto-detect), 0 when there are none. The proxy object cannot show them: it bypasses
        /// loopback addresses whatever they are.
        /// </summary>
        static int ConnectionFlags()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Connections"))
            {
                var settings = (key == null ? null : key.GetValue("DefaultConnectionSettings")) as byte[];
                return settings != null && settings.Length > 8 ? settings[8] : 0;
            }
        }
    }
}
