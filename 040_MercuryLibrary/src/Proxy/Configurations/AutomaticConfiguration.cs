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
                // The proxy object bypasses loopback whatever the setting: the setting is the auto-detect
                // flag (8) of the flags at byte 8 of the system's default connection settings.
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Connections"))
                {
                    var settings = (key == null ? null : key.GetValue("DefaultConnectionSettings")) as byte[];
                    return settings != null && settings.Length > 8 && (settings[8] & 8) != 0;
                }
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
                return proxy.GetProxy(new Uri("http://127.0.0.1/wpad.dat")).Host != "127.0.0.1";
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
                var proxy = System.Net.WebRequest.DefaultWebProxy.GetProxy(new Uri("http://127.0.0.1/wpad.dat"));
                if (proxy.Host != "127.0.0.1")
                    return proxy.Host;
                else
                    return null;
            }
        }
    }
}
