namespace eldefen.Common.Library
{
    using System.Runtime.CompilerServices;

    namespace Proxy.Configurations
    {
        /// <summary>
        /// Manual proxy values that apply when proxy detection is not automatic. All members are
        /// static, read-only and shared process-wide.
        /// </summary>
        public static class ManualConfiguration
        {
            public static bool ProxyServerEnabled
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return false;
                }
            }

            public static string ProxyServerAddress
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// The port is held as a string, not a number.
            /// </summary>
            public static string ProxyServerPort
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// When true, requests to local addresses do not go through the proxy server.
            /// </summary>
            public static bool BypassProxyServerForLocalAddresses
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return false;
                }
            }
        }
    }
}
