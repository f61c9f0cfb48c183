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
                return (System.Net.WebRequest.DefaultWebProxy != null);
            }
        }
    }

}
