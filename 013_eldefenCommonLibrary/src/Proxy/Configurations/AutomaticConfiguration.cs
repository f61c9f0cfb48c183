#region Imports
#endregion
namespace eldefen.Common.Library.Proxy.Configurations
{
    public static class AutomaticConfiguration
    {
        /// <summary>
        /// Read from the system proxy: auto-detection is taken as on when local addresses bypass
        /// it, and a configuration script is in use when the well-known wpad address is sent
        /// elsewhere.
        /// </summary>
        public static bool AutomaticallyDetectSettings
        {
            get
            {
                var proxy = System.Net.WebRequest.DefaultWebProxy;
                return proxy != null && proxy.IsBypassed(new System.Uri("http://localhost:8132"));
            }
        }
        public static bool UseAutomaticConfigurationScript
        {
            get
            {
                return AutomaticConfigurationScriptAddress != "";
            }
        }
        public static string AutomaticConfigurationScriptAddress
        {
            get
            {
                var proxy = System.Net.WebRequest.DefaultWebProxy;
                if (proxy == null)
                    return "";
                var wpad = proxy.GetProxy(new System.Uri("http://127.0.0.1/wpad.dat"));
                return wpad.Host != "127.0.0.1" ? wpad.Host : "";
            }
        }
    }
}
