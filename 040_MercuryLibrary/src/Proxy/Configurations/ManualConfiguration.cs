using System;
using System.Net;

namespace Mercury.Library.Proxy.Configurations
{
    
    /// <summary>
    /// A class containing configuration options for standard manual proxy servers.
    /// </summary>
    public static class ManualConfiguration
    {
        /// <summary>
        /// Determines whether the proxy server is enabled.
        /// </summary>
        public static bool ProxyServerEnabled
        {
            get
            {
                var proxy = System.Net.WebRequest.DefaultWebProxy;
                if (proxy == null)
                    return false;
                // GetProxy returns the destination unchanged when a request would go direct, so a
                // host other than the probed one means a proxy is set.
                return proxy.GetProxy(new Uri("http://www.microsoft.com/")).Host != "www.microsoft.com";
            }
        }

        /// <summary>
        /// Determines the address of the proxy server, as detected automatically.
        /// </summary>
        public static string ProxyServerAddress
        {
            get
            {
                if (System.Net.WebRequest.DefaultWebProxy == null)
                    return null;
                // Only the host is returned; scheme and port are dropped, and the port comes from
                // ProxyServerPort.
                var proxy = System.Net.WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.microsoft.com/"));
                if (proxy.Host != "www.microsoft.com")
                    return proxy.Host;
                else
                    return null;
            }
        }

        /// <summary>
        /// Determines the port of the proxy server, as detected automatically.
        /// </summary>
        public static string ProxyServerPort
        {
            get
            {
                if (System.Net.WebRequest.DefaultWebProxy == null)
                    return null;
                // Uses the same probe and condition as ProxyServerAddress, so the two are either
                // both null or both set.
                var proxy = System.Net.WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.microsoft.com/"));
                if (proxy.Host != "www.microsoft.com")
                    return proxy.Port.ToString();
                else
                    return null;
            }
        }

        /// <summary>
        /// Determines whether local addresses are bypassed by the proxy.
        /// </summary>
        public static bool BypassProxyServerForLocalAddresses
        {
            get
            {
                if (System.Net.WebRequest.DefaultWebProxy == null)
                    return false;
                // Probes a loopback address on port 8132; true when the default proxy would not
                // route that address.
                return System.Net.WebRequest.DefaultWebProxy.IsBypassed(new Uri("http://127.0.0.1:8132")) == true;
            }
        }
    }
}
