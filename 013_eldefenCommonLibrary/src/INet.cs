namespace eldefen.Common.Library
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Management;
    using System.Collections;
    using System.Linq;
    using dznets;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    public sealed class INet : IDisposable
    {
        #region Constructors

        #region Constant Declarations

        private const string AlaredunXmlOverridesPath = "SETTINGS/ALAREDUN/OVERRIDES";
        /// <summary>
        /// Timeouts are in milliseconds, so this is 100 seconds for general requests and the next
        /// is 20 seconds for online checks.
        /// </summary>
        private const int DefaultTimeout = 100000;
        private const int DefaultIsOnlineTimeout = 20000;
        private const int DefaultBufferSize = 1024;
        private const int TcpClientTestPortNumber = 80;
        private const string DefaultInternetTestRedunSection = "MISC";
        private const string DefaultInternetTestRedunKey = "HTTPConnectionTest";

        private const string DefaultInternetTestUrl = "http://www.vendor-updates.example/redundancy/alaredun.ini";
        #endregion

        #region Field Declarations

        /// <summary>
        /// Lazy creates the single shared instance on first use, and that creation is thread-safe.
        /// </summary>
        private static readonly Lazy<INet> inetInstance = new Lazy<INet>(() => new INet());
        private static IWebProxy webProxy;
        private static bool internetAvailable = false;
        private static DateTime internetAvailableLastChecked;

        #region General members

        private readonly bool writeLogs;
        private readonly bool pingEnabled;

        #endregion

        #region Eldefen Online-Test-Service

        /// <summary>
        /// Host name to IP address cache used by the lookup helpers.
        /// </summary>
        private readonly SortedList ipCache = new SortedList();
        private readonly string alaRedunIniPath = string.Empty;

        #endregion

        #endregion
        #endregion

        #region Declarations and Enumerations and Structs

        public delegate void DataTransferHandler(object sender, TransferEventArgs e);
        private DataTransferHandler DataExchangeTransferProgress;

        /// <summary>
        /// Selects which part of an address FormatURL returns. Values start at 1.
        /// </summary>
        public enum URLTYPE
        {
            FA_URL = 1,
            FA_DOMAIN = 2,
            FA_HOST = 3,
            FA_TLD = 4,
            FA_MLD = 5,
            FA_FTP = 6
        }

        public struct UrlFileInfo
        {
            public DateTime URLFileDateTime;
        }

        // Desktop API Declarations

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        private static extern bool InternetGetConnectedState(ref int lpdwFlags, int dwReserved);

        // Functional API Declarations

        [DllImport("wininet.dll")]
        private static extern int InternetDial(IntPtr hwndParent, string lpszConnectoid, int dwFlags, out int lpdwConnection, int dwReserved);
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern int InternetHangUp(int dwConnection, int dwReserved);
        [DllImport("connect.dll")]
        private static extern int IsInternetConnected();

        /// <summary>
        /// Flag and return values used with the wininet connection and dial calls.
        /// </summary>
        private const int INTERNET_CONNECTION_OFFLINE = 0x20;
        private const int INTERNET_DIAL_UNATTENDED = 0x8000;
        private const int ERROR_SUCCESS = 0;

        #endregion

        #region Events

        public event DataTransferHandler TransferProgress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        #endregion

        #region Proprties and Variables Declarations

        /// <summary>
        /// Dial-up connection handle. Zero means no dial-up connection is open.
        /// </summary>
        private int dialupConnection = 0, retryCount;
        private string statusMessage;
        private bool cancelDownload = false;
        private bool hangupRequired = false;

        public int Timeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }

        private readonly int isOnlineTimeout = DefaultIsOnlineTimeout;
        private DateTime lastOnlineCheck;
        private bool lastOnlineResult = false;

        public bool CancelDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string EldefenINI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private static IWebProxy WebProxy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public int IsOnlineTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// Parts of an address as split by GetUrlInfo. Fields that are not set stay null.
        /// </summary>
        public struct UrlInfo
        {
            public string strAddress;
            public string strHost;
            public string strPath;
            public string strPage;
            public string strPagePath;
            public string strHeader;
            public string strPort;
            /// <summary>
            /// Default value with every field null, used as the failure result of GetUrlInfo.
            /// </summary>
            public static readonly UrlInfo Empty = new UrlInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static INet Get()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Connect(IntPtr parentWindowHandle)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateRedundancyFile(double customerNumber)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateRedundancyFile(double customerNumber, string redunPath)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Service.RDREDUN ValidateRedundancyFile()
        {
            return Service.RDREDUN.RD_SUCCESS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Service.RDREDUN ValidateRedundancyFile(string redunPath)
        {
            return Service.RDREDUN.RD_SUCCESS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIPAddress(string address)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOnline(bool verbose, ProductInfo.Applications application)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOnline()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOnline(SettingsManager oSettingsManager)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WorkOffline()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WorkOffline(bool overrideForCurrentUser)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(long address, out int responseTime)
        {
            // Every path sets responseTime: 0 before the ping, the round trip in milliseconds on
            // success, and -1 if anything throws.
            try
            {
                responseTime = 0;
                System.Net.IPAddress ipAddress = new System.Net.IPAddress(address);
                if (ipAddress.Equals(System.Net.IPAddress.None))
                {
                    return false;
                }

                Ping ping;
                ping = new Ping();
                // Waits at most isOnlineTimeout milliseconds, which is 20000 by default. A timeout
                // or any status other than Success returns false and leaves responseTime at 0.
                var reply = ping.Send(ipAddress, this.isOnlineTimeout);
                if (reply.Status == IPStatus.Success)
                {
                    responseTime = (int)reply.RoundtripTime;
                    // we are online
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                responseTime = -1;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(long address)
        {
            return this.PingAddress(address, out int dummy);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(string address, out int responseTime)
        {
            responseTime = 0;
            // Text that IsIPAddress rejects, including host names, returns false with responseTime
            // 0 and is never resolved or pinged.
            if (!this.IsIPAddress(address))
            {
                return false;
            }

            // Address gives the IPv4 value as a long so the numeric overload can do the ping.
            var ipAddress = IPAddress.Parse(address);
            return this.PingAddress(ipAddress.Address, out responseTime);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(string address)
        {
            return this.PingAddress(address, out int dummy);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetUrlInfo(string url, out UrlInfo urlInfo)
        {
            if ((url ?? "") == "" || url.Contains(":///"))
            {
                // strCaller: While the Uri class can parse these correctly,
                // there's no good reason to since they are local references.
                urlInfo = UrlInfo.Empty;
                return false;
            }

            try
            {
                urlInfo = UrlInfo.Empty;
                var objRegEx = new Regex("(.*?://)(.*?)(/.*?)$");
                var objMatcher = objRegEx.Match(url);

                // sets the following :: URL, Host, Path
                urlInfo.strAddress = url;
                urlInfo.strPath = objMatcher.Groups[3].Value;
                // Port 80 is assumed unless the host part carries an explicit port.
                urlInfo.strPort = Conversions.ToString(80);
                var localHost = objMatcher.Groups[2];
                urlInfo.strHost = localHost.Value;

                // hostname contains port info
                int colonIndex = (urlInfo.strHost ?? "").IndexOf(":");
                // For "host:8080" the host becomes "host" and the port becomes "8080". For "host:"
                // the port becomes an empty string. Only the first two colon-separated pieces are
                // used.
                if (colonIndex >= 0)
                {
                    string[] tmpSpltURL;

                    // strip the port info from the host
                    tmpSpltURL = (urlInfo.strHost ?? "").Split(':');
                    urlInfo.strHost = tmpSpltURL[0];
                    urlInfo.strPort = tmpSpltURL[1].TrimEnd('/');
                }

                // strip any trailing '/' so pointers in path can
                // be handled correctly
                var localStrPath = urlInfo.strPath;
                // Trimming trailing slashes makes "/dir/" behave like "/dir", so the last segment
                // is taken as the page. Here that gives page "dir" and page path "".
                urlInfo.strPath = localStrPath.TrimEnd(new char[] { '/' });

                // sets the page name
                int ptrIdx= (urlInfo.strPath ?? "").LastIndexOf('/');
                // For "/a/b/page.htm", strPage is "page.htm" and strPagePath is "/a/b". If the
                // path is empty there is no '/', and both stay null.
                if (ptrIdx >= 0)
                {
                    urlInfo.strPage = urlInfo.strPath.Substring(ptrIdx + 1);
                    urlInfo.strPagePath = urlInfo.strPath.Substring(0, ptrIdx);
                }

                return true;
            }
            catch (Exception ex)
            {
            }

            // Reached only when parsing throws, and the caller then gets the same empty result as
            // for a rejected address.
            urlInfo = UrlInfo.Empty;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string HostNameToIPAddress(string hostName)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string HostNameToIPAddress(string hostName, bool useCache)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetURLAsFile(string url, string outputFilePath)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetURLAsBuffer(string url, ref string buffer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetURLAsBuffer(string url, ref string buffer, int timeout)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PostURLFromFile(string url, string filePath)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PostURLFromBuffer(string url, string buffer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PostURLFromBuffer(string url, byte[] buffer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string FormatURL(string url, URLTYPE urlType)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UrlFileInfo GetURLFileInfo(string url)
        {
            return new UrlFileInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Net.WebHeaderCollection GetURLAsHeadersOnly(string url)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInternetAvailable()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebRequestProxy(System.Net.WebRequest webRequest)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebReferenceProxy(System.Web.Services.Protocols.HttpWebClientProtocol httpWebClient)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTransfer(TransferEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNetworkAdapterAvailable()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetIPFromCache(string hostName)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddIPToCache(string ipAddress, string hostName)
        {
        }

        private sealed class AsyncResolve
        {
            public bool resolved = false;
        }
    }
}
