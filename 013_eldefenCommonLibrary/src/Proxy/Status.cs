#region Imports
using eldefen.Common.Library.Proxy.Internal;
#endregion

namespace eldefen.Common.Library.Proxy
{
    public static class Status
    {
        /// <summary>
        /// Always reports that no proxy is enabled.
        /// </summary>
        public static bool IsProxyEnabled
        {
            get
            {
                return false;
            }
        }
    }
}
