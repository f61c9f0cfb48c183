#region Imports
#endregion

namespace eldefen.Common.Library.Proxy
{
    public static class Status
    {
        /// <summary>
        /// True when the system has a proxy set up for web requests.
        /// </summary>
        public static bool IsProxyEnabled
        {
            get
            {
                return System.Net.WebRequest.DefaultWebProxy != null;
            }
        }
    }
}
