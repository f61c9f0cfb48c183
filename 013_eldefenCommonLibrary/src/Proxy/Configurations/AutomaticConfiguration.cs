#region Imports
using eldefen.Common.Library.Proxy.Internal;
#endregion
namespace eldefen.Common.Library.Proxy.Configurations
{
    public static class AutomaticConfiguration
    {
        /// <summary>
        /// These values are fixed, whatever the system settings are: auto-detect is always on and
        /// no configuration script is used.
        /// </summary>
        public static bool AutomaticallyDetectSettings
        {
            get
            {
                return true;
            }
        }
        public static bool UseAutomaticConfigurationScript
        {
            get
            {
                return false;
            }
        }
        public static string AutomaticConfigurationScriptAddress
        {
            get
            {
                return "";
            }
        }
    }
}
