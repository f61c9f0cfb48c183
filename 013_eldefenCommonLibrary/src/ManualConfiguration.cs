/*
 * Reports how the system's default web proxy handles an outside HTTP address. ProxyFor asks
 * WebRequest.DefaultWebProxy which proxy that address would go through, and the address and port
 * properties return that proxy's host and port. Each property reads the current default proxy on
 * every access, so nothing is cached.
 */
namespace eldefen.Common.Library
{
    using System;
    using System.Runtime.CompilerServices;

    namespace Proxy.Configurations
    {
        public static class ManualConfiguration
        {
            /// <summary>
            /// The proxy the system sends an outside address through, or null when it goes direct.
            /// </summary>
            private static Uri ProxyFor()
            {
                var proxy = System.Net.WebRequest.DefaultWebProxy;
                if (proxy == null)
                    return null;
                var outside = new Uri("http://www.example.com/");
                var through = proxy.GetProxy(outside);
                // GetProxy returns the destination itself when the request bypasses the proxy, so
                // that case counts as direct.
                return through == null || through == outside ? null : through;
            }

            public static bool ProxyServerEnabled
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return System.Net.WebRequest.DefaultWebProxy != null && ProxyServerAddress != null;
                }
            }

            public static string ProxyServerAddress
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    Uri proxy = ProxyFor();
                    return proxy != null ? proxy.Host : null;
                }
            }

            public static string ProxyServerPort
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    Uri proxy = ProxyFor();
                    return proxy != null ? proxy.Port.ToString() : null;
                }
            }

            public static bool BypassProxyServerForLocalAddresses
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    var proxy = System.Net.WebRequest.DefaultWebProxy;
                    // A loopback address with a port tests the bypass list; true means that local
                    // addresses skip the proxy.
                    return proxy != null && proxy.IsBypassed(new Uri("http://127.0.0.1:8132"));
                }
            }
        }
    }
}
