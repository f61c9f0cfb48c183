using System;
using System.Configuration;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Settings of the running program from its configuration file (appSettings).
    /// </summary>
    public class ApplicationConfiguration
    {
        private static readonly Lazy<ApplicationConfiguration> s_instance = new Lazy<ApplicationConfiguration>(() => new ApplicationConfiguration());

        public static ApplicationConfiguration Instance => s_instance.Value;

        /// <summary>
        /// appSettings "DebugMode" (true/false); false when missing or not a boolean.
        /// </summary>
        public bool DebugMode { get; }

        private ApplicationConfiguration()
        {
            bool.TryParse(ConfigurationManager.AppSettings["DebugMode"], out bool bDebugMode);
            DebugMode = bDebugMode;
        }
    }
}
