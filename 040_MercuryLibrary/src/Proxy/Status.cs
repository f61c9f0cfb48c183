using System.Net;

namespace Mercury.Library.Proxy
{

    /// <summary>
    /// A class used to interface with proxy information.
    /// </summary>
    public static class Status
    {
        /// <summary>
        /// Determines whether the proxy server is being used.
        /// </summary>
        public static bool IsProxyEnabled
        {
            get
            {
                // A system proxy object exists even where none is set up: the proxy is in use only
                // when it sends an outside address through another host.
                var outside = new System.Uri("http://www.microsoft.com/");
                // A missing default proxy counts as not enabled, and the check stops there before
                // GetProxy is called.
                return (System.Net.WebRequest.DefaultWebProxy != null) && System.Net.WebRequest.DefaultWebProxy.GetProxy(outside).Host != outside.Host;
            }
        }
    }

}
