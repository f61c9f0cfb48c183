using System.Configuration;
using System.Net;

namespace Mercury.Library.Common
{
    /// <summary>
    /// Machine-wide settings of the Mercury programs, read from the program's configuration
    /// (appSettings, by the setting's name), and the system's web proxy.
    /// </summary>
    public static class SystemSettings
    {
        public enum Settings
        {
            /// <summary>Semicolon-separated root domains whose certificate chains are accepted.</summary>
            DomainManagementDomains
        }

        public static string GetSetting(Settings setting)
        {
            return ConfigurationManager.AppSettings[setting.ToString()] ?? string.Empty;
        }

        /// <summary>
        /// The system proxy (as the machine's proxy settings give it), with the logged-on user's
        /// credentials; null when no proxy is configured.
        /// </summary>
        public static IWebProxy GetDefaultWebProxy()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            if (proxy != null)
                proxy.Credentials = CredentialCache.DefaultCredentials;
            return proxy;
        }
    }
}
